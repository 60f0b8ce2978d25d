namespace Lanvemex.Components.UI.CommonResources.Converter
{
    using System;
    using System.Windows.Data;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// This class converts the given icon name to the IconSource with the correct dimensions. 
    /// </summary>
    public class GetImageFromImageLibraryConverter : MarkupExtension, IValueConverter
    {
        /// <inheritdoc />
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Empty or null input gives null; the parameter is only used when the value is a
            // non-empty non-string, whose text has already passed this check.
            if (!string.IsNullOrEmpty(value?.ToString()))
            {
                var iconName = value as string ?? parameter as string;
                if (iconName != null)
                {
                    // Names ending in ".png" are loaded as bitmaps from the Resources/Images
                    // folder rather than as vector graphics.
                    if (iconName.EndsWith(".png"))
                    {
                        return new OwnImage(Lanvemex.ImageLibrary.LoadBitmap("Resources/Images/" + iconName));
                    }

                    var imageLibraryElement = Lanvemex.ImageLibrary.LoadVectorGraphic(iconName, false);

                    // A missing vector graphic gives null rather than an empty wrapper.
                    return imageLibraryElement != null ? new OwnImage(imageLibraryElement) : null;
                }
            }

            return null;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("ConvertBack of GetImageFromImageLibraryConverter");
        }

        /// <summary>
        /// This class represents a wrapped image for our application.
        /// </summary>
        internal sealed class OwnImage
        {
            /// <summary>
            /// Gets or sets the brush.
            /// </summary>
            /// <value>
            /// The brush.
            /// </value>
            public Brush Brush { get; set; }

            /// <summary>
            /// Gets or sets the width of the icon.
            /// </summary>
            /// <value>
            /// The width of the icon.
            /// </value>
            public double IconWidth { get; set; }

            /// <summary>
            /// Gets or sets the height of the icon.
            /// </summary>
            /// <value>
            /// The height of the icon.
            /// </value>
            public double IconHeight { get; set; }

            /// <summary>
            /// Initializes a new instance of the <see cref="OwnImage" /> class.
            /// </summary>
            /// <param name="brush">The brush.</param>
            public OwnImage(DrawingBrush brush)
            {
                this.Brush = brush;
                // Vector icons take their size from the brush viewbox.
                this.IconHeight = brush.Viewbox.Height;
                this.IconWidth = brush.Viewbox.Width;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="OwnImage" /> class.
            /// </summary>
            /// <param name="image">The image.</param>
            public OwnImage(BitmapImage image)
            {
                this.Brush = new ImageBrush(image);
                // Bitmaps use pixel dimensions, which are not adjusted for the image DPI.
                this.IconHeight = image.PixelHeight;
                this.IconWidth = image.PixelWidth;
            }

            /// <summary>
            /// Initializes a new instance of the <see cref="OwnImage" /> class.
            /// </summary>
            /// <param name="image">The image.</param>
            public OwnImage(BitmapSource image)
            {
                this.Brush = new ImageBrush(image);
                this.IconHeight = image.PixelHeight;
                this.IconWidth = image.PixelWidth;
            }
        }
    }
}
