/*
 * Formats a mouse position held in centimetres as an "X … Y …" label. The second binding chooses
 * the unit: centimetres keep one decimal, and inches are the position divided by 2.54 with two
 * decimals and a translated inch label.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Extensions;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.ElleMex.Common.Converters
{
    /// <summary>
    /// Convert a mouse position given in cm to a string representation
    /// in cm or inch.
    /// </summary>
    public class MousePositionCmToStringConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
           return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            var position = values[0].ToPoint(); // metric value
            
            // The second binding must be a boxed bool, or the cast throws.
            bool useMetric = (bool)values[1];
            if (useMetric) {
                return $"X {position.X:N1} cm     Y {position.Y:N1} cm";
            }


            // For example, (25.4, 12.7) cm becomes X 10.00 and Y 5.00 inch.
            position = position.Divide(2.54);
            var inchCharacter = TranslationManager.Translation["NewMeasurementPopup_LabelInch"].ToString();
            return $"X {position.X:N2} {inchCharacter}     Y {position.Y:N2} {inchCharacter}";
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only; a binding that writes back gets this exception.
            throw new NotSupportedException();
        }
    }
}
