/*
 * Formats a line length in centimetres with its unit. The second binding picks centimetres, shown
 * with one decimal, or inches, divided by 2.54 and shown with two decimals plus the translated
 * inch label.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Translation;

namespace Lanvemex.Components.UI.ElleMex.Common.Converters
{
    /// <summary>
    /// Convert a double to a string representation of a length
    /// (i.e. "10" to "10cm" or "3.5" to "1.38 in")
    /// </summary>
    public class ShapeLineLengthToStringConverter : MarkupExtension, IMultiValueConverter {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
           return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Both casts throw unless the first binding is a boxed double and the second a boxed
            // bool.
            var doubleValue = (double)values[0];
            
            bool useMetric = (bool)values[1];
            if (useMetric) {
                return String.Format("{0:N1} {1}", doubleValue, "cm");
            }

            // For example, 3.5 / 2.54 ≈ 1.378, which the N2 format rounds to 1.38 in the current
            // culture.
            double inch = doubleValue / 2.54;
            return String.Format("{0:N2} {1}", inch, TranslationManager.Translation["NewMeasurementPopup_LabelInch"].ToString());
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One-way only: converting back always throws.
            throw new NotSupportedException();
        }

    }
}
