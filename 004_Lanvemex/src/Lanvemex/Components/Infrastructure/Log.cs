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

        #endregion Fields

        #region Methods

        public static TraceSource GetLogger()
        {
            return _logger;
        }

        #endregion Methods
    }
}
