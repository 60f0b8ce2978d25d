using System.IO;

namespace Lanvemex.Components.Data
{
    /// <summary>
    /// Creates and deletes the working folders of the shape and the pattern element.
    /// </summary>
    public static class FileSystemHelper
    {
        /// <summary>
        /// Creates the folder and the folders above it; an existing folder is left as it is.
        /// </summary>
        public static void CreateDirectory(string path)
        {
            Directory.CreateDirectory(path);
        }

        /// <summary>
        /// Deletes the folder with all it holds.
        /// </summary>
        public static void DeleteDirectory(string path)
        {
            Directory.Delete(path, true);
        }
    }
}
