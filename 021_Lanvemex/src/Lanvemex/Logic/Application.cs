using System.IO;

using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Logic
{
    /// <summary>
    /// Paths of the files that ship beside the program.
    /// </summary>
    public static class Application
    {
        /// <summary>
        /// The path of a file in a folder beside the program (such as a help page in "Help").
        /// </summary>
        public static string PathToStartingWith(string folder, string fileName) =>
            Path.Combine(ApplicationSettings.Directories.ApplicationDirectory, folder, fileName);
    }
}
