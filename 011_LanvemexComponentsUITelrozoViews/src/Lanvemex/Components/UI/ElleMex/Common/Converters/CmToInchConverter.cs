/*
 * Converts a centimetre length to the user's input unit for display, and converts it back. Inch is
 * used when the top-level data presenter is shape data whose grading unit is not cm. Otherwise the
 * value passes through unchanged.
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
    public class CmToInchConverter : MarkupExtension, IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-double value becomes 0. A zero is returned at once, without the unit
            // lookup.
            var doubleValue = (value as double?) ?? 0;
            if (doubleValue.Equals(0)) {
                return doubleValue;
            }

            // In case of grading-grid ;)
            if (!(DependencyInjectionFactory.GetInstance<IGlobalStatus>().TopLevelDataPresenter is IShapeData shapeData)) {
                return doubleValue;
            }

            // Every unit other than cm is treated as inch.
            bool useMetric = shapeData.Grading.GradingProperties.UserInputUnit == ShapeInputUnit.cm;
            if (!useMetric) {
                // For example, 10 cm becomes 10 / 2.54 ≈ 3.937 inch.
                return doubleValue / (2.54);
            }
            return doubleValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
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
                // The reverse step: 1 inch becomes 2.54 cm, so the source always holds
                // centimetres.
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
