using System.IO;

namespace Lanvemex.Components
{
    /// <summary>
    /// File name help for the files a design region writes beside its pattern (its Sintral and
    /// jacquard files, whose names are made of the machine type key and the region id).
    /// </summary>
    internal static class PathHelper
    {
        /// <summary>
        /// The name with every character that a file name can't hold replaced by an underscore;
        /// an empty name stays empty.
        /// </summary>
        public static string MakeValidFileName(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }
            foreach (char invalid in Path.GetInvalidFileNameChars())
            {
                fileName = fileName.Replace(invalid, '_');
            }
            return fileName;
        }
    }
}
