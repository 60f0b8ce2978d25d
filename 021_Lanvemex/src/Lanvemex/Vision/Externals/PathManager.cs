using System.IO;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Vision.Externals
{
    /// <summary>
    /// The folders the template manager reads its template files from.
    /// </summary>
    internal static class PathManager
    {
        /// <summary>
        /// Gets the template folder of the user's knitting project (the folder the main start
        /// creates under the local user storage), ending in a separator, as the template manager
        /// appends the file names to it.
        /// </summary>
        public static string TemplateDirectory
        {
            get
            {
                return Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "KnittingProject", "Templates") + Path.DirectorySeparatorChar;
            }
        }
    }
}
