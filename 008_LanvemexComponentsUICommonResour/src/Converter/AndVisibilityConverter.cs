/*
 * Combines the Visibility values of a multi-binding into one Visibility. The result is Visible
 * when every Visibility entry is Visible, and Collapsed otherwise. Entries of other types are
 * skipped.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Returns Visible only if all given Visibility values are Visible, otherwise Collapsed.
    /// </summary>
    [ValueConversion(typeof(object[]), typeof(Visibility))]
    public class AndVisibilityConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Collapsed is kept when the array itself is null.
            var shouldBeVisible = Visibility.Collapsed;

            if (values != null)
            {
                // All is true when nothing matches, so an empty array, or one holding no
                // Visibility entries, gives Visible. {Visible, Hidden} gives Collapsed.
                if (values.OfType<Visibility>().All(value => value == Visibility.Visible))
                {
                    shouldBeVisible = Visibility.Visible;
                }
            }

            return shouldBeVisible;
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
                                     object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
