using Lanvemex.Components.Infrastructure;
using System.Diagnostics;

namespace Lanvemex.Vision
{
    /// <summary>
    /// The Vision component's log of evidence messages, written to the application's log.
    /// </summary>
    public static class LOG
    {
        /// <summary>
        /// Writes the message's text to the application's log, as information when it reports a
        /// success, else as a warning, with the message's id.
        /// </summary>
        public static void LogEvidence(string text, bool success, IEvidenceMessageBase message)
        {
            Log.GetLogger().TraceEvent(success ? TraceEventType.Information : TraceEventType.Warning, message.MessageId, text);
        }
    }
}
