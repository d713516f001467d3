/*
 * Exception type for signing failures, optionally wrapping the underlying cause.
 */
using System;

namespace ModelSignProvider;

public class SignException : Exception
{
    public SignException(string message) : base(message)
    {
    }

    public SignException(string message, Exception exception) : base(message, exception)
    {
    }
}
