/*
 * Exception whose ErrorCode holds the integer value of the CRMErrorCode passed at construction,
 * next to the message.
 */
using System;

namespace ModelLayer;

public class CRMException : Exception
{
    public int ErrorCode
    {
        get; private set;
    }

    public CRMException(CRMErrorCode errorCode, string errorMessage) : base(errorMessage)
    {
        ErrorCode = (int)errorCode;
    }
}
