using System.Reflection;

namespace Lanvemex
{
    /// <summary>
    /// The program the library runs in, as the help system and the help addresses read it.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Set by a test host; the help addresses then use a fixed region name and help requests
        /// are published as under test.
        /// </summary>
        public static bool IsUnderTest { get; set; }

        /// <summary>
        /// The name of the program that was started (its entry assembly); empty when none is known.
        /// </summary>
        public static string ApplicationName => Assembly.GetEntryAssembly()?.GetName().Name ?? string.Empty;
    }
}
