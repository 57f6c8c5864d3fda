/*
 * Exception raised when a configuration is applied to an indicator model it does not support.
 */
using System;

namespace IED
{
    public class InvalidIndicatorVersionException : Exception
    {
        public InvalidIndicatorVersionException()
            : base()
        { }

        public InvalidIndicatorVersionException(string message)
            : base(message)
        { }
    }
}
