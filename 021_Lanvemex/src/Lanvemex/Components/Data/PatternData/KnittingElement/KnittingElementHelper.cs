using System;
using System.IO;

namespace Lanvemex.Components.Data.PatternData.KnittingElement
{
    /// <summary>
    /// The package of a knitting element loaded from a .vpy package file (the knitting element
    /// metadata's name, validity and save ask for it). An element is in a package when its file
    /// path runs through a .vpy file; the package's name is that file's name.
    /// </summary>
    internal static class KnittingElementHelper
    {
        private const string VpyExtension = ".vpy";

        public static bool IsInVpyPackage(this IKnittingElementMetaData metaData)
        {
            return GetVpyPackagePath(metaData.FilePath) != null;
        }

        public static string GetVpyPackageName(IKnittingElementMetaData metaData)
        {
            return Path.GetFileNameWithoutExtension(GetVpyPackagePath(metaData.FilePath));
        }

        private static string GetVpyPackagePath(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return null;
            var index = filePath.IndexOf(VpyExtension, StringComparison.OrdinalIgnoreCase);
            while (index >= 0)
            {
                var end = index + VpyExtension.Length;
                if (end == filePath.Length || filePath[end] == '\\' || filePath[end] == '/')
                    return filePath.Substring(0, end);
                index = filePath.IndexOf(VpyExtension, end, StringComparison.OrdinalIgnoreCase);
            }
            return null;
        }
    }
}
