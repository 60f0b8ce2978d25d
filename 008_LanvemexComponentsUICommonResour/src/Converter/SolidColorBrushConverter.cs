/*
 * Wraps a Color, taken from the bound value or else from the converter parameter, in a frozen
 * SolidColorBrush.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    using System;

    /// <summary>
    /// Transforms a color to a SolidColorBrush
    /// </summary>
    public class SolidColorBrushConverter : MarkupExtension, IValueConverter
    {
        /// <inheritdoc />
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // When neither the value nor the parameter is a Color, default(Color) is used, with
            // all channels zero, which is fully transparent black.
            var actualColorProvider = value as Color? ?? parameter as Color? ?? default(Color);

            var result = new SolidColorBrush(actualColorProvider);
            // Freezing makes the brush read-only, so it can be shared across threads and needs no
            // change tracking.
            result.Freeze();

            return result;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
