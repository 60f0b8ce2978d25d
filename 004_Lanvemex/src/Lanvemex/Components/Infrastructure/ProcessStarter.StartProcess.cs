using System.ComponentModel;
using System.Diagnostics;

namespace Lanvemex.Components.Infrastructure
{
    public static partial class ProcessStarter
    {
        /// <summary>
        /// Starts the program with the arguments given and returns its process, or null when it
        /// can't be started (for example when the file is not there); the callers check for null.
        /// </summary>
        private static Process StartProcess(string fileName, string arguments = null)
        {
            try
            {
                return Process.Start(new ProcessStartInfo(fileName, arguments ?? string.Empty) { UseShellExecute = false });
            }
            catch (Win32Exception)
            {
                return null;
            }
        }
    }
}
