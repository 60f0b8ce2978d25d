/*
 * A multi-value converter that can be used directly as a XAML markup extension, because
 * ProvideValue returns the instance itself; it turns a flag and a count into a Visibility.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class ItemsToVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            bool reverseValue;
            int breadCrumbButtonsNumber;

            // Collapsed only when there are exactly two values that parse as false and 0, for
            // example ("False", 0); (true, 0), (false, 3) or any value that fails to parse stays
            // Visible.
            return values.Count() == 2 &&
                bool.TryParse(values[0].ToString(), out reverseValue) &&
                int.TryParse(values[1].ToString(), out breadCrumbButtonsNumber) &&
                !reverseValue &&
                breadCrumbButtonsNumber == 0 ? Visibility.Collapsed : Visibility.Visible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
