/*
 * Formats a centimetre value as display text in the shape's input unit and parses it back to
 * centimetres. Inch values are divided by 2.54 and shown with two decimals, centimetre values with
 * one. Without top-level shape data, Convert returns the raw double rather than a string.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace Lanvemex.Components.UI.ElleMex.Common.Converters
{
    /// <summary>
    ///   2.54 = cm
    /// </summary>
    public class DoubleToUnitConverter : MarkupExtension, IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-double value becomes 0.
            double doubleValue = (value as double?) ?? 0;

            // In case of grading-grid ;)
            if (!(DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter is IShapeData shapeData)) {
                return doubleValue;
            }

            bool useMetric = shapeData.Grading.GradingProperties.UserInputUnit == ShapeInputUnit.cm;
            if (doubleValue.Equals(0)) {
                // Zero still gets the unit's number of decimals, so it reads "0.0" for cm and
                // "0.00" for inch.
                return useMetric ? $"{doubleValue:N1}" : $"{doubleValue:N2}";
            }
            else if (!useMetric) {
                // Interpolation formats with the current culture, not the culture parameter. For
                // example, 10 becomes "3.94".
                return $"{doubleValue / (2.54):N2}";
            }
            else {
                return $"{doubleValue:N1}";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed double is read; any other value type becomes 0 and is returned as 0.
            double doubleValue = (value as double?) ?? 0;

            if (doubleValue.Equals(0)) {
                return doubleValue;
            }

            IShapeData shapeData = DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter as IShapeData;
            if (shapeData == null) {
                return doubleValue;
            }

            bool useMetric = shapeData.Grading.GradingProperties.UserInputUnit == ShapeInputUnit.cm;
            if (!useMetric) {
                // Inch input is turned back into centimetres, so 1 becomes 2.54.
                return doubleValue * 2.54;
            }
            return doubleValue;
        }


   public override object ProvideValue(IServiceProvider serviceProvider)
   {
      return this;
    }
    }
}
