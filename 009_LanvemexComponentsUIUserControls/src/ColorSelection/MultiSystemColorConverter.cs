/*
 * Packs two bound values into a Tuple of a MultiSystemColorContainerItem and an int; ConvertBack
 * returns null.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Lanvemex.Components.UI.UserControls.ColorSelection
{
    public class MultiSystemColorConverter : IMultiValueConverter
    {
        #region Other Methods

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            Tuple<MultiSystemColorContainerItem, int> converted = null;

            // Any count other than two yields null. A first value of another type becomes null in
            // the tuple, and the second value's text must parse as an integer.
            if (values.Length == 2)
            {
                var value1 = values[0] as MultiSystemColorContainerItem;
                var value2 = Int32.Parse(values[1].ToString());
                converted = new Tuple<MultiSystemColorContainerItem, int>(value1, value2);
            }

            return converted;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            return null;
        }

        #endregion Other Methods
    }
}
