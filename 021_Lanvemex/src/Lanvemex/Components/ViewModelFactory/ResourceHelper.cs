namespace Lanvemex.Components.ViewModelFactory
{
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Variants of an image resource beside its key; None takes the resource as it is.
    /// </summary>
    public enum Name2
    {
        None
    }

    /// <summary>
    /// Images of the view models, read by their resource key. None of the icons the converters
    /// name is held, so each is a blank placeholder.
    /// </summary>
    public static class ResourceHelper
    {
        /// <summary>
        /// Gets the image of a key in the given variants: a blank 16 by 16 pixel image.
        /// </summary>
        public static object GetResourceObject(string key, Name2 variant1, Name2 variant2, Name2 variant3)
        {
            return new Bitmap(16, 16);
        }
    }

    /// <summary>
    /// Conversion of System.Drawing images for WPF.
    /// </summary>
    public static class ImageExtensions
    {
        /// <summary>
        /// Gets a WPF image of the same pixels (through PNG), disposing the source image if asked.
        /// </summary>
        public static BitmapSource ToWPFImage(this Image image, bool disposeImage)
        {
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                BitmapSource result = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                if (disposeImage)
                {
                    image.Dispose();
                }
                return result;
            }
        }
    }
}
