using System.Windows.Media;

namespace Lanvemex
{
    public static partial class ImageLibrary
    {
        /// <summary>
        /// The image library's vector graphics by key, as the print settings name them
        /// (<c>ImageResourceProvider.GetResource(AppImages.PreviewDropdown, false)</c>).
        /// </summary>
        public static class Resources
        {
            /// <summary>
            /// The keys of the print settings' vector graphics.
            /// </summary>
            public static class AppImages
            {
                public const string PreviewDropdown = "PreviewDropdown";
                public const string Printer = "Printer";
                public const string Status = "Status";
                public const string PaperSize = "PaperSize";
                public const string Portrait = "Portrait";
                public const string PortraitLarge = "PortraitLarge";
                public const string Landscape = "Landscape";
                public const string LandscapeLarge = "LandscapeLarge";
            }

            /// <summary>
            /// Hands a vector graphic's key on to <see cref="LoadVectorGraphic"/>.
            /// </summary>
            public static class ImageResourceProvider
            {
                public static DrawingBrush GetResource(string resourceKey, bool ignoreTheming)
                {
                    return LoadVectorGraphic(resourceKey, ignoreTheming);
                }
            }
        }
    }
}
