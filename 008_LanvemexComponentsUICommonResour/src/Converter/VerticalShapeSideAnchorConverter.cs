/*
 * Maps a ShapeSideAnchor to the vertical alignment of its row, Top, Center or Bottom, ignoring the
 * horizontal part; for example RightBottom and LeftBottom both give Bottom. Any value outside the
 * nine listed cases gives null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class VerticalShapeSideAnchorConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or not a ShapeSideAnchor.
            var shapeSideAnchor = (ShapeSideAnchor)value;
            switch (shapeSideAnchor)
            {
                case ShapeSideAnchor.LeftTop:
                case ShapeSideAnchor.CenterTop:
                case ShapeSideAnchor.RightTop:
                    return VerticalAlignment.Top;
                case ShapeSideAnchor.LeftCenter:
                case ShapeSideAnchor.CenterCenter:
                case ShapeSideAnchor.RightCenter:
                    return VerticalAlignment.Center;
                case ShapeSideAnchor.LeftBottom:
                case ShapeSideAnchor.CenterBottom:
                case ShapeSideAnchor.RightBottom:
                    return VerticalAlignment.Bottom;
            }
            return null;
        }

        /// <summary>
        /// There is no reverse mapping; null is returned rather than an exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
