/*
 * Combines the values of a multi-binding into one boolean. The result is false only when at least
 * one entry is a boolean false, and true otherwise. Entries that are not booleans are skipped, so
 * a null array, an empty array, or one with no booleans gives true.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Custom converter to convert bunch of boolean values to logic AND
    /// </summary>
    [ValueConversion(typeof(object[]), typeof(bool))]
    public class AndConverter : MarkupExtension, IMultiValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {
            var shouldBeVisible = true;

            if (values != null)
            {
                // Example: {true, "x", false} gives false, and {true, null} gives true.
                if (values.OfType<bool>().Any(value => !value))
                {
                    shouldBeVisible = false;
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
