using System;

namespace BelsaFen.PKI
{
    /// <summary>
    /// Ошибка вызова CiX509API; the message holds the library's text of the code.
    /// </summary>
    public class CiXException : Exception
    {
        public CiXException(CiXResult result, string function)
            : base(function + ": " + CiXCtx.GetTextByCode((uint)result.ErrorCode))
        {
        }

        public CiXException(CiXResult result)
            : base(CiXCtx.GetTextByCode((uint)result.ErrorCode))
        {
        }
    }
}
