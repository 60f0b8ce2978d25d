/*
 * Multi-binding converter that computes a pixel height from values[0], parsed as a number, and
 * values[1], a NavigationBar. The result is count × (ButtonHeight + 2) + 50, or 0 when values[1]
 * is not a NavigationBar.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class MaximumHeightConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double height = 0;

            var navigationItem = values[1] as NavigationBar;
            if (navigationItem != null)
            {
                double.TryParse(values[0].ToString(), out height);
                // Example: "4" with ButtonHeight 30 gives 4 × 32 + 50 = 178. Text that fails to
                // parse leaves height at 0, so the result is 50.
                height = (height * (navigationItem.ButtonHeight + 2)) + 50;
            }

            return height;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
