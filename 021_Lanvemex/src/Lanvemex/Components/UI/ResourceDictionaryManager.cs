using System;
using System.Reflection;
using System.Windows;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.UI
{
    /// <summary>Bitmaps of an assembly's resources, as the table editor's commands load their icons.</summary>
    public static class ResourceDictionaryManager
    {
        /// <summary>
        /// Loads the first of the resource paths from the assembly's resources, decoded to the given pixel size.
        /// </summary>
        public static BitmapSource RetrieveResourceBitmapSource(Assembly assembly, Size size, string[] resourcePaths)
        {
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.UriSource = new Uri("pack://application:,,,/" + assembly.GetName().Name + ";component/" + resourcePaths[0], UriKind.Absolute);
            bitmap.DecodePixelWidth = (int)size.Width;
            bitmap.DecodePixelHeight = (int)size.Height;
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.EndInit();
            bitmap.Freeze();
            return bitmap;
        }
    }
}
