/*
 * Turns several values from a WPF MultiBinding into one Visibility. The result is Visible only
 * when every boolean among the values is true. Otherwise it is Hidden when a converter parameter
 * is given and Collapsed when none is. ProvideValue returns the converter itself, so XAML can use
 * it inline without declaring a resource.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.BasicControls.Converter
{
    public class MultiBooleanToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values != null)
            {
                var dashboardProportionToRowCount = values.OfType<bool>().ToList();
                // OfType skips values that are not booleans. So {true, true, "x"} gives Visible,
                // and {true, false} falls through. Any() is needed because All() on an empty list
                // returns true, which would make a binding with no boolean values visible.
                if (dashboardProportionToRowCount.Any() && dashboardProportionToRowCount.All(itm => itm))
                {
                    return Visibility.Visible;
                }
            }

            
            // Any non-null parameter, whatever its value, picks Hidden. Hidden keeps the element's
            // layout space; Collapsed removes it.
            if (parameter != null)
            {
                return Visibility.Hidden;
            }

            return Visibility.Collapsed;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // It throws, so only one-way bindings can use this converter.
            throw new NotImplementedException();
        }
    }
}
