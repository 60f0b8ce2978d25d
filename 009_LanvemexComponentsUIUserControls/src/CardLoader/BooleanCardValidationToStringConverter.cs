/*
 * Turns an array of per-block verification flags into a multi-line German report. The report has a
 * header and one line for each of nine blocks, marked "ungültig" when the flag is true and
 * "gültig" when it is false. Any value that is not a bool array gives the fixed text "-s-h-".
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;
using System.Globalization;
using System.Text;

namespace Lanvemex.Components.UI.UserControls.CardLoader
{
    public class BooleanCardValidationToStringConverter: MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Returning the instance lets XAML use the converter inline as a markup extension without
        /// declaring it as a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool[] valueBool = value as bool[];
            if (valueBool != null)
            {
                StringBuilder debugMessage = new StringBuilder();
                debugMessage.Append("CardLoader Rückgabewert" + "\n");
                // Reads indices 0 to 8, so the array needs at least nine entries.
                for (int i = 0; i < 9; i++)
                {
                    debugMessage.Append("Block ");
                    debugMessage.Append(i);
                    debugMessage.Append(":\t");
                    debugMessage.Append(valueBool[i] ? "ungültig" : "gültig");
                    debugMessage.Append("\n");
                }
                return debugMessage;
            }
            else
            {
                return "-s-h-";
            }
        }

        public object ConvertBack(object value, Type targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
