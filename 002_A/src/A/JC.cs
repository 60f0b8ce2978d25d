/*
 * Event arguments that carry a boolean outcome and an exception, both fixed when the object is
 * built.
 */
using System;

namespace A
{
    internal sealed class JC : EventArgs {

        public JC(bool result, Exception exception)
        {
            Result = result;
            Exception = exception;
        }

        public bool Result { get; } 
        public Exception Exception { get; } 
    }
}
