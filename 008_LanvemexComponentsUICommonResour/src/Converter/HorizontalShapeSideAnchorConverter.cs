/*
 * Maps a ShapeSideAnchor to the HorizontalAlignment of its horizontal part and ignores the
 * vertical part. The three Left anchors give Left, the three Center anchors give Center and the
 * three Right anchors give Right. Conversion back always yields null.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Converts an ShapeSideAnchor to a HorizontaleAlignment
    /// </summary>
    public class HorizontalShapeSideAnchorConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
             // The unboxing cast throws when the value is null or is not a ShapeSideAnchor, so the
             // binding must supply the enum itself.
             switch ((ShapeSideAnchor) value)
            {
                case ShapeSideAnchor.LeftTop:
                case ShapeSideAnchor.LeftCenter:
                case ShapeSideAnchor.LeftBottom:
                    return HorizontalAlignment.Left;
                case ShapeSideAnchor.CenterTop:
                case ShapeSideAnchor.CenterCenter:
                case ShapeSideAnchor.CenterBottom:
                    return HorizontalAlignment.Center;
                case ShapeSideAnchor.RightTop:
                case ShapeSideAnchor.RightCenter:
                case ShapeSideAnchor.RightBottom:
                    return HorizontalAlignment.Right;
                // Any other value, such as an undefined enum number, returns null instead of an
                // alignment.
                default:
                    return null;

            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
