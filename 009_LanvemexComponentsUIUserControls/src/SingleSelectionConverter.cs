/*
 * Turns a bound list into true only when it holds exactly one item; null, non-list values and
 * lists of zero or several items give false. ProvideValue returns the instance itself, so XAML can
 * use it inline as a markup extension.
 */
using System;
using System.Collections;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.UserControls
{
    public class SingleSelectionConverter : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            IList selectedItems = value as IList;
            if (selectedItems != null && selectedItems.Count == 1)
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Converting back is not supported, so the converter only works in one-way bindings.
            throw new NotSupportedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
