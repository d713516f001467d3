/*
 * Defines the authentication error family: a base exception that prepends a fixed heading and a
 * CRLF to each message, plus typed subclasses for clock gaps and certificate problems, so callers
 * can tell a server certificate missing from the CA database apart from one that fails the checks.
 */
namespace MutualAuthLib;

public class AuthException : Exception
{
    internal AuthException(string message)
        : base("Помилка автентифікації:\r\n" + message)
    {
    }
    internal AuthException(string message, Exception innerException)
        : base("Помилка автентифікації:\r\n" + message, innerException)
    {
    }
}

public class TimeDisparityException : AuthException
{
    /// <summary>
    /// The "g" format prints the gap in short general form, so 1.5 seconds reads "0:00:01.5".
    /// </summary>
    internal TimeDisparityException(TimeSpan disparity) : base(string.Format("Time disparity of {0} detected.", disparity.ToString("g")))
    {
        // Kept as a property so callers can read the measured gap without parsing the message.
        Disparity = disparity;
    }
    public TimeSpan Disparity { get; set; }
}

public class ClientCertRevokedException : AuthException
{
    internal ClientCertRevokedException() : base("The client certificate has been revoked.")
    {
    }
}

public class ClientCertExpiredException : AuthException
{
    internal ClientCertExpiredException() : base("The client certificate has expired.")
    {
    }
}

public class ClientCertInvalidException : AuthException
{
    internal ClientCertInvalidException(string message) : base(
        "The client certificate is not valid for authentication: " + message)
    {
    }
}

public class ServerCertInvalidException : AuthException
{
    internal ServerCertInvalidException(string message) : base(
        "The server certificate is not valid for authentication: " + message)
    {
    }
}

public class ServerCertNotFoundException : AuthException
{
    internal ServerCertNotFoundException() : base(
        "The server certificate is not found in the CA database.")
    {
    }
}
