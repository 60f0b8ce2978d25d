using System.IO;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.UI
{
    /// <summary>
    /// Where the local help lies and in which language it is shown: the folder "Help" beside the
    /// program, with a folder per language in it.
    /// </summary>
    public static class HelpUri
    {
        /// <summary>
        /// The local help folder, with a closing separator (the language follows it).
        /// </summary>
        public static string GetLocalHelpPath() =>
            Path.Combine(ApplicationSettings.Directories.ApplicationDirectory, "Help") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The language of the user interface.
        /// </summary>
        public static string GetLanguage() => ApplicationSettings.Registry.CurrentLanguage;

        public static bool IsLocalHelpInstalled() => Directory.Exists(GetLocalHelpPath());
    }
}
