using System;
using System.IO;
using System.Windows.Media.Imaging;

namespace Lanvemex.Components.Infrastructure
{
    /// <summary>
    /// Picture helpers of the shape file's meta block (ShapeData's thumbnail).
    /// </summary>
    public static class ImageTools
    {
        /// <summary>
        /// The picture encoded as PNG.
        /// </summary>
        public static byte[] ToPngBytes(BitmapSource image)
        {
            var encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(image));
            using (var stream = new MemoryStream())
            {
                encoder.Save(stream);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The picture of the file, read whole so the file is not held open.
        /// </summary>
        public static BitmapSource LoadImage(string fileName)
        {
            var image = new BitmapImage();
            image.BeginInit();
            image.UriSource = new Uri(fileName);
            image.CacheOption = BitmapCacheOption.OnLoad;
            image.EndInit();
            return image;
        }
    }
}
