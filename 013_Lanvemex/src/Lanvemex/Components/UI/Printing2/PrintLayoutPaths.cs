namespace Lanvemex.Components.UI.Printing2
{
    using System.IO;
    using Lanvemex.Components.Infrastructure;

    /// <summary>
    /// The folders of the print layout files (.phxdl) that the print settings read and write: the
    /// default layouts shipped beside the program and the customer's own, in the user's storage.
    /// Print settings' calls add a file name to each.
    /// </summary>
    internal static class PrintLayoutPaths
    {
        public static string DefaultLayoutDirectory
        {
            get { return Path.Combine(ApplicationSettings.Directories.ApplicationDirectory, "PrintLayouts") + Path.DirectorySeparatorChar; }
        }

        /// <summary>
        /// The customer's layouts are saved and copied into this folder, so it is made when missing.
        /// </summary>
        public static string CustomerLayoutDirectory
        {
            get
            {
                string directory = Path.Combine(ApplicationSettings.Directories.LocalUserStorage, "PrintLayouts");
                Directory.CreateDirectory(directory);
                return directory + Path.DirectorySeparatorChar;
            }
        }
    }
}
