/*
 * Event arguments for a Process result and an exception, with a settable Redirection flag that
 * starts as true.
 */
using System;
using System.Diagnostics;

namespace A
{

    internal sealed class XC : EventArgs {

        internal XC(Process result, Exception exception)
        {
            Result = result;
            Exception = exception;
        }

        public Process Result { get; } 
        public Exception Exception { get; }
        public bool Redirection
        { 
            get; 
            set; 
        } = true;
    }
}
