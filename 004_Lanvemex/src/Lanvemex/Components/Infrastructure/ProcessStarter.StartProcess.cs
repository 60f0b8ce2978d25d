using System.ComponentModel;
using System.Diagnostics;

namespace Lanvemex.Components.Infrastructure
{
    public static partial class ProcessStarter
    {
        /// <summary>
        /// Starts the program; null when it cannot be started (e.g. it is not installed), which
        /// the callers check.
        /// </summary>
        private static Process StartProcess(string fileName, string arguments = null)
        {
            try
            {
                return Process.Start(fileName, arguments ?? string.Empty);
            }
            catch (Win32Exception)
            {
                return null;
            }
        }
    }
}
