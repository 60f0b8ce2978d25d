/*
 * Turns a Color binding into a new SolidColorBrush, built from the color that
 * ColorComplementary.GetColor derives from it. Converting back is not supported and yields null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using System.Windows.Media;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Converter to get the complementary color of the color given
    /// </summary>
    [ValueConversion(typeof(Color), typeof(SolidColorBrush))]
    public class ColorComplementaryConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter,
                              CultureInfo culture)
        {
            // Falls back to a Color passed as the converter parameter. When neither the value nor
            // the parameter is a Color, it uses default(Color), whose channels are all zero.
            var selectedColor = value as Color? ?? parameter as Color? ?? new Color();

            return new SolidColorBrush(ColorComplementary.GetColor(selectedColor));
        }

        public object ConvertBack(object value, Type targetType,
                                  object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
