/*
 * Exception type with only a parameterless constructor, adding nothing beyond the base Exception.
 */
using System;

namespace MelnoLix.Exceptions;

public class OperatorIsRobotMismatchException : Exception
{
    public OperatorIsRobotMismatchException()
        : base()
    {
    }
}
