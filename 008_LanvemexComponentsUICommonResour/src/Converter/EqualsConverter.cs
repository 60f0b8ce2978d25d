/*
 * Compares for equality and returns a bool: in a multi-binding it compares the two bound values,
 * and in a single binding it compares the bound value with the converter parameter. The
 * single-value form returns false when either side is null. The multi-value form returns false
 * when the first value is null. Neither ConvertBack converts back.
 */
namespace Lanvemex.Components.UI.CommonResources.Converter
{
    using System;
    using System.Linq;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// This converter compares the given value with the parameter or if multibinding with the second value.
    /// </summary>
    public class EqualsConverter : MarkupExtension, IValueConverter, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var equal = false;

            // Only exactly two values are compared; a null array or any other count gives false.
            if (values != null && values.Count() == 2)
            {
                var firstElement = values[0];
                var secondElement = values[1];

                // A null first value gives false; a null second value simply gives false.
                equal = firstElement != null && firstElement.Equals(secondElement);
            }

            return equal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException("ConvertBack of EqualsConverter");
        }

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var equal = false;

            if (value != null && parameter != null)
            {
                // Runtime types must match exactly, so a parameter written in XAML, which arrives
                // as a string, never equals a bound int: "1" against 1 gives false.
                if (value.GetType() != parameter.GetType())
                {
                    return false;
                }

                equal = value.Equals(parameter);
            }

            return equal;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
     }
}
