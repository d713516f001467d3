using System;

namespace CRMIFS.KeysDev
{
    /// <summary>
    /// Exception, that is raised whenever at unsuccessful signing operation.
    /// </summary>
    public class KeysDevOperationException : Exception
    {
        /// <summary>
        /// Thrown when an operation on the secure key device fails.
        /// </summary>
        public KeysDevOperationException()
        {
        }

        public KeysDevOperationException(string message)
            : base(message)
        {
        }

        public KeysDevOperationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
