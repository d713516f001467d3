/*
 * Checks three PKI types: which object states count as having a certificate, how
 * PkiRequestResult's two constructors fill result, status and executed flag, and the order in
 * which PkiOperationException picks its message.
 */
using System;
using CRMIFS.PKI;
using ErrorLib;
using Xunit;

namespace CRMIFS.Tests
{
    public class PkiTypesTests
    {
        [Theory]
        [InlineData(PkiObjState.ObjectNotFound, false)]
        [InlineData(PkiObjState.REQUESTED, false)]
        [InlineData(PkiObjState.ACTUAL, true)]
        [InlineData(PkiObjState.REVOKED, true)]
        [InlineData(PkiObjState.InternalUnknown, true)]
        public void OnlyAnObjectRegisteredAtTheCaBeyondItsRequestHasACertificate(PkiObjState state, bool hasCertificate)
        {
            // Of these states only ObjectNotFound and REQUESTED have no certificate; ACTUAL,
            // REVOKED and InternalUnknown report one.
            Assert.Equal(hasCertificate, new PkiStatus(state).HasCertificate);
        }

        [Fact]
        public void ARequestResultIsSentOnlyWhenItCarriesAStatus()
        {
            // The result-only constructor leaves the status null and marks the request not
            // executed. The status constructor sets ExecutedSuccessful with the given status and
            // flag.
            var refused = new PkiRequestResult(PkiResult.LowPermission);
            var sent = new PkiRequestResult(7, true);

            Assert.Equal((PkiResult.LowPermission, (int?)null, false), (refused.Result, refused.RequestStatus, refused.RequestExecuted));
            Assert.Equal((PkiResult.ExecutedSuccessful, (int?)7, true), (sent.Result, sent.RequestStatus, sent.RequestExecuted));
        }

        [Fact]
        public void TheMessageIsTheGivenOneElseTheInnerOneElseTheErrorLibText()
        {
            // The fallback text is the message of a NorleRaException for facility NorleRa and code
            // Unexpected.
            var baseText = new NorleRaException(NorleRaFacilityCode.NorleRa, NorleRaErrorCode.Unexpected, null).Message;
            var inner = new InvalidOperationException("CA refused");

            Assert.Equal("Запит відхилено", new PkiOperationException("Запит відхилено", inner).Message);
            // An empty given message is kept; only null falls through to the fallback.
            Assert.Equal("", new PkiOperationException("").Message);
            Assert.Equal("CA refused", new PkiOperationException(inner).Message);
            Assert.Equal(baseText, new PkiOperationException().Message);
            Assert.Equal(baseText, new PkiOperationException((string)null).Message);
            // A null inner exception passed on its own throws NullReferenceException rather than
            // falling back.
            Assert.Throws<NullReferenceException>(() => new PkiOperationException((Exception)null));
        }
    }
}
