/*
 * A multi-binding converter that returns true when the first two bound values differ by
 * object.Equals, so two nulls count as identical; any further values are ignored.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    public class IsNotIdenticalConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Fewer than two values throws IndexOutOfRangeException.
            var first = values[0];
            var second = values[1];

            if (Equals(first, second))
            {
                return false;
            }
            return true;
        }

        public object[] ConvertBack(object value, Type[] targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
