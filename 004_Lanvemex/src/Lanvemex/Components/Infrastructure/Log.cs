using System.Diagnostics;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// The application's log.
    /// </summary>
    public static class Log
    {
        #region Fields

        private static readonly TraceSource _logger = new TraceSource("Lanvemex");

        /// <summary>
        /// Spaces put before every Debug line; dumps raise it for their members.
        /// </summary>
        public static int Indent { get; set; }

        #endregion Fields

        #region Methods

        public static TraceSource GetLogger()
        {
            return _logger;
        }

        /// <summary>
        /// Writes a debug line, [HH:mm:ss:ffff] and the indent before the text.
        /// </summary>
        public static void Debug(string text)
        {
            _logger.TraceEvent(TraceEventType.Verbose, 0, $"[{(global::System.DateTime.Now):HH:mm:ss:ffff}] {new string(' ', Indent)}{text}");
        }

        #endregion Methods
    }
}
