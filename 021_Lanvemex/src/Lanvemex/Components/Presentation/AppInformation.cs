using System.Reflection;
using Microsoft.Win32;

namespace Lanvemex.Components.Presentation
{
    /// <summary>
    /// Information on the running application: its name and the arguments the setup stored for it in
    /// the registry of the current user.
    /// </summary>
    public static class AppInformation
    {
        private const string ApplicationsKeyName = @"Software\Dalranix\Applications";

        /// <summary>
        /// Gets the name of the application's assembly.
        /// </summary>
        public static string AssemblyName
        {
            get { return (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).GetName().Name; }
        }

        /// <summary>
        /// Gets whether arguments are stored for the application of this name.
        /// </summary>
        public static bool IsStoredInApplicationsRegistry(string assemblyName)
        {
            return GetApplicationArgumentsFromAppRegistry(assemblyName) != null;
        }

        /// <summary>
        /// Gets the arguments (one "Name=Value" each) stored for the application of this name, or null.
        /// </summary>
        public static string[] GetApplicationArgumentsFromAppRegistry(string assemblyName)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(ApplicationsKeyName))
            {
                return key?.GetValue(assemblyName) as string[];
            }
        }
    }
}
