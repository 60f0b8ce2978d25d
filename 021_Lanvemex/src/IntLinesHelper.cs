using System.Diagnostics;

namespace Lanvemex.Components.Infrastructure.Algorithms.IntLines
{
    /// <summary>
    /// Reports of the line algorithms.
    /// </summary>
    internal static class Helper
    {
        /// <summary>
        /// Writes a message of an algorithm to the trace output.
        /// </summary>
        public static void WriteMessage(string message)
        {
            Trace.WriteLine(message);
        }
    }
}
