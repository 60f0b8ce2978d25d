using System;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// One line of the application's log, as Log.MessageLogged hands it to the debug console.
    /// </summary>
    public class LogEventArgs : EventArgs
    {
        public LogEventArgs(string message)
        {
            this.Message = message;
        }

        public string Message { get; }
    }
}
