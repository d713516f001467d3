// Stand-in for the vendor's REST client of the local crypto agent: the error of a failed agent call.
using System;

namespace CipherRestClient;

/// <summary>Помилка звернення до агента.</summary>
public class CipherAuthServiceException : Exception
{
    public CipherAuthServiceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}
