using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Returns the combobox Width.
    /// Combobox width is the given width plus the left and right padding,
    /// never less than zero.
    /// </summary>
    [ValueConversion(typeof(double), typeof(double))]
    public class ComboBoxWidthConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // values[0] must be a double and values[1] must be a Thickness. UnsetValue during
            // binding setup yields DependencyProperty.UnsetValue so the binding uses its fallback.
            if (!(values[0] is double) || !(values[1] is Thickness))
            {
                return DependencyProperty.UnsetValue;
            }
            double textBoxWidth = (double)values[0];
            Thickness paddingSize = (Thickness)values[1];

            // The result is clamped at zero. For example, a width of 10 with padding of -8 on each
            // side gives 0, not -6.
            if((textBoxWidth + paddingSize.Left + paddingSize.Right) < 0)
            {
                return 0.0d;
            }
            return textBoxWidth + paddingSize.Left + paddingSize.Right;
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
                                   object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
