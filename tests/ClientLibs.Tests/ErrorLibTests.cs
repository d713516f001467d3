/*
 * Checks that NorleRaException's message joins the error's description with descriptions of its
 * facility and code names, and that the exception keeps its inner exception.
 */
using System;
using ErrorLib;
using Xunit;

namespace ClientLibs.Tests
{
    public class ErrorLibTests
    {
        [Fact]
        public void NorleRaException_MessageDescribesFacilityAndCode()
        {
            var inner = new InvalidOperationException("inner");
            var ex = new NorleRaException(NorleRaFacilityCode.NorleRa, NorleRaErrorCode.Unexpected, inner);

            Assert.Equal("Непередбачена помилка. (операції PKI; NorleRa/Unexpected)", ex.Message);
            Assert.Same(inner, ex.InnerException);
        }
    }
}
