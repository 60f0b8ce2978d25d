/*
 * Value converter that turns a numeric binding source into a nullable double. It covers double,
 * int, Int16, UInt16, byte, sbyte and decimal, and returns null for anything else. Deriving from
 * MarkupExtension lets markup use it inline, and ProvideValue hands back this same instance.
 * ConvertBack does no conversion.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;



namespace Lanvemex.Components.UI.BasicControls.Controls
{
    public class NumberControlConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        /// <summary>
        /// For a boxed int 5 with a double? target, GetType() gives Int32, which differs from the
        /// target. The int branch then formats "5" and parses it back to 5, which is widened to
        /// 5.0. The culture argument is unused: ToString and TryParse both use the current culture,
        /// so the text round-trips.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double? result = null;
            if (value != null)
            {
                Type sourceType = value.GetType();
                if (sourceType == targetType)
                {
                    result = (double?)value;
                }
                else if (sourceType == typeof(double))
                {
                    double d = 0;
                    if (double.TryParse(value.ToString(), out d)) {
                        result = d;
                    }
                }
                else if (sourceType == typeof(int))
                {
                    int i = 0;
                    if (int.TryParse(value.ToString(), out i)) {
                        result = i;
                    }
                }
                else if (sourceType == typeof(UInt16))
                {
                    UInt16 ui16 = 0;
                    if (UInt16.TryParse(value.ToString(), out ui16)) {
                        result = ui16;
                    }
                }
                else if (sourceType == typeof(Int16))
                {
                    Int16 i16 = 0;
                    if (Int16.TryParse(value.ToString(), out i16)) {
                        result = i16;
                    }
                }
                else if (sourceType == typeof(byte))
                {
                    byte b = 0;
                    if (byte.TryParse(value.ToString(), out b)) {
                        result = b;
                    }
                }
                else if (sourceType == typeof(sbyte))
                {
                    sbyte sb = 0;
                    if (sbyte.TryParse(value.ToString(), out sb)) {
                        result = sb;
                    }
                }
                else if (sourceType == typeof(decimal))
                {
                    decimal dec = 0;
                    if (decimal.TryParse(value.ToString(), out dec)) {
                        // The explicit decimal-to-double cast rounds to the nearest double, so
                        // very precise decimal values can lose digits.
                        result = (double)dec;
                    }
                }
            }

            // This is null when the value is null, when its type is not one of those listed (for
            // example long or float), or when parsing fails.
            return result;
        }

        /// <summary>
        /// Returns the edited value unchanged, with no conversion back to the source type.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
