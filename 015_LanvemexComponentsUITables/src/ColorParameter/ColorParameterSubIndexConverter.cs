namespace Lanvemex.Components.UI.Tables.ColorParameter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using System.Windows.Markup;

    /// <summary>
    /// Value converter to cast the sub index of a color parameter into the string which should be displayed.
    /// </summary>
    public class ColorParameterSubIndexConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// converts ushort to string.
        /// </summary>
        /// <param name="value">ushort value</param>
        /// <param name="targetType">fixed to string</param>
        /// <param name="parameter">NULL</param>
        /// <param name="culture">CultureInfo</param>
        /// <returns>value as string</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws unless the bound value is a boxed ushort.
            var sValue = (ushort)value;
            var subNoAsString = string.Empty;
            // Sub index 0 shows nothing; any other value gets a slash prefix, e.g. 3 shows "/3".
            if (sValue != 0)
            {
                subNoAsString = $"/{sValue}";
            }

            return subNoAsString;
        }

        /// <summary>
        /// not used...
        /// </summary>
        /// <param name="value">NULL</param>
        /// <param name="targetType">NULL</param>
        /// <param name="parameter">NULL</param>
        /// <param name="culture">NULL</param>
        /// <returns>NULL</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only; edits are never converted back.
            return null;
        }

        /// <summary>
        /// provides value as markupExtension...
        /// </summary>
        /// <param name="serviceProvider">NULL</param>
        /// <returns>this</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returns itself so the converter can be used inline as a markup extension in XAML
            // without declaring it as a resource.
            return this;
        }
    }
}
