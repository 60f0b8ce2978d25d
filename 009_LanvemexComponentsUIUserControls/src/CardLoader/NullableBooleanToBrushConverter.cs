/*
 * Converts a nullable flag into a background brush: false gives green, true gives red, and null or
 * any non-bool value gives light gray.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;
using System.Globalization;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    /// <summary>
    /// Converter für ein Boolescher Wert in Hintergrundfarbe
    /// </summary>
    public class NullableBooleanToBrushConverter: MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returning the instance lets XAML use the converter inline without a resource entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A boxed bool gives a value; null or any other type gives an empty nullable, which
            // keeps the gray default.
            var valueBool = value as bool?;
            Color color = Colors.LightGray;

            if (valueBool.HasValue)
            {
                if (!valueBool.Value)
                {
                    color = Colors.Green;
                }
                else 
                {
                    color = Colors.Red;
                }
            }

            // Each call creates a new brush.
            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
