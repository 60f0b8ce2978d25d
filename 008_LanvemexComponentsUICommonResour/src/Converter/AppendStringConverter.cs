using System;
using System.Globalization;
using System.Linq;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Joins the texts of the bound values, in their order, into one string (the main window's
    /// tool window titles: title, " - ", size name, " - ", controller title).
    /// </summary>
    [ValueConversion(typeof(object[]), typeof(string))]
    public class AppendStringConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Returning itself lets the converter be used inline in XAML without a resource entry.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {
            // Null and unset values add nothing.
            return values == null
                       ? string.Empty
                       : string.Concat(values.Where(value => value != null && value != System.Windows.DependencyProperty.UnsetValue)
                                             .Select(value => System.Convert.ToString(value, culture)));
        }

        public object[] ConvertBack(object value, Type[] targetTypes,
                                    object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
