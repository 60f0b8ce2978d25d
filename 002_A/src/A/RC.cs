/*
 * Event arguments that pair a dictionary of string settings with an exception, both set once by
 * the internal constructor.
 */
using System;
using System.Collections.Generic;

namespace A
{
    internal sealed class RC : EventArgs {

        internal RC(Dictionary<string, string> appSettings, Exception exception)
        {
            AppSettings = appSettings;
            Exception = exception;
        }

        public Dictionary<string, string> AppSettings { get; }
        public Exception Exception { get; }
    }
}
