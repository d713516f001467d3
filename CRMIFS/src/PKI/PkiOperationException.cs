using System;
using ErrorLib;

namespace CRMIFS.PKI;

/// <summary>
/// Exception that is raised when an error occurs during a PKI operation.
/// </summary>
public class PkiOperationException : NorleRaException
{
    /// <summary>
    /// Null means no explicit message was given, so Message falls back to the base exception text.
    /// </summary>
    private string _msg;

    /// <summary>
    /// Message that describes the current exception.
    /// </summary>
    public override string Message
    {
        get
        {
            // A null _msg is the only trigger for the fallback; an empty string is returned as is.
            if (_msg != null)
                return _msg;
            return base.Message;
        }
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PkiOperationException"/> class.
    /// </summary>
    public PkiOperationException() : base(
        NorleRaFacilityCode.NorleRa,
        NorleRaErrorCode.Unexpected,
        null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PkiOperationException"/> class with a
    /// specified error message.
    /// </summary>
    /// <param name="msg">
    /// The message that describes the error.
    /// </param>
    public PkiOperationException(string msg) : this(msg, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PkiOperationException"/> class with a
    /// reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="innerException">
    /// The exception that is the cause of the current exception.
    /// </param>
    public PkiOperationException(Exception innerException) : this(null, innerException)
    {
        // Runs after the chained constructor stored null, so the inner exception's message
        // replaces it. A null innerException throws NullReferenceException here.
        _msg = innerException.Message;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="PkiOperationException"/> class with a specified
    /// error message and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="msg">
    /// The message that describes the error.
    /// </param>
    /// <param name="innerException">
    /// The exception that is the cause of the current exception.
    /// </param>
    public PkiOperationException(string msg, Exception innerException) : base(
        NorleRaFacilityCode.NorleRa,
        NorleRaErrorCode.Unexpected,
        innerException)
    {
        // Kept even when null, which makes Message report the base text instead.
        _msg = msg;
    }
}
