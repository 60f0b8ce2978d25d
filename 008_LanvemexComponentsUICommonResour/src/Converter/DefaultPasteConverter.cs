/*
 * Turns an incoming value into a value of the binding's target type by parsing its text; it
 * handles double, int, ushort, byte, sbyte, string and decimal targets and their nullable forms.
 * The overload with the out flag does the work, and the plain IValueConverter overload calls it
 * and drops the flag. The flag is null when no conversion was attempted, true on success and false
 * when parsing failed; on failure the original value is returned unchanged. ConvertBack passes
 * values through untouched.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Converts a value to the given target type
    /// </summary>
    public class DefaultPasteConverter : MarkupExtension, IValueConverter
    {
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            bool? success;
            return Convert(value, targetType, parameter, culture, out success);
        }

        /// <summary>
        /// Derived types can call this overload to learn whether parsing worked. The flag stays
        /// null when the value is null or no branch below covers the target type, such as long or
        /// bool; a non-nullable target then gets null back.
        /// </summary>
        public virtual object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture, out bool? success)
        {
            object result = null;
            success = null;
            Type exactTargetType = targetType;
            bool isNullableType = false;

            // For Nullable<T> the branches below test T, so an int? target parses like int, while
            // isNullableType decides what unhandled input returns at the end.
            if (targetType.IsGenericType && targetType.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                exactTargetType = Nullable.GetUnderlyingType(targetType);
                isNullableType = true;
            }

            if (value != null)
            {
                Type valueType = value.GetType();
                // A value that already has the target type, or the underlying type of a nullable
                // target, is returned without parsing.
                if (valueType == targetType)
                {
                    result = value;
                    success = true;
                }

                else if (valueType == exactTargetType)
                {
                    result = value;
                    success = true;
                }

                else if (exactTargetType == typeof(double))
                {
                    success = false;
                    double doublevalue;
                    // TryParse gets no format provider, so the thread culture decides the meaning:
                    // "1,5" becomes 1.5 under a comma-decimal culture but 15 under one that uses
                    // the comma for thousands.
                    if (double.TryParse(value.ToString(), out doublevalue))
                    {
                        result = doublevalue;
                        success = true;
                    }
                }

                else if (exactTargetType == typeof(int))
                {
                    success = false;
                    int intValue;
                    // Text with a fraction such as "12.5" fails here, because int has no decimal
                    // fallback like the byte and sbyte branches.
                    if (int.TryParse(value.ToString(), out intValue))
                    {
                        result = intValue;
                        success = true;
                    }
                }

                else if (exactTargetType == typeof(ushort))
                {
                    success = false;
                    ushort ushortValue;
                    if (ushort.TryParse(value.ToString(), out ushortValue))
                    {
                        result = ushortValue;
                        success = true;
                    }
                }
                else if (exactTargetType == typeof(byte))
                {
                    success = false;
                    byte byteValue;
                    if (byte.TryParse(value.ToString(), out byteValue))
                    {
                        result = byteValue;
                        success = true;
                    }
                    else
                    {
                        decimal decimalValue;
                        // Fallback for text with decimals: dots become the thread culture's decimal
                        // separator before parsing, then the value is cut toward zero, so "12.7"
                        // gives 12; values outside 0..255 still fail.
                        if (decimal.TryParse(value.ToString().Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out decimalValue))
                        {
                            // The cast to int truncates toward zero. A decimal outside the int
                            // range throws OverflowException at the cast instead of failing the
                            // parse.
                            if (byte.TryParse(((int)decimalValue).ToString(), out byteValue))
                            {
                                result = byteValue;
                                success = true;
                            }
                        }
                    }
                }

                else if (exactTargetType == typeof(sbyte))
                {
                    success = false;
                    sbyte sbyteValue;
                    if (sbyte.TryParse(value.ToString(), out sbyteValue))
                    {
                        result = sbyteValue;
                        success = true;
                    }
                    else
                    {
                        decimal decimalValue;
                        // Same fallback as for byte: "-3.9" becomes -3, and results outside
                        // -128..127 fail.
                        if (decimal.TryParse(value.ToString().Replace(".", System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator), out decimalValue))
                        {
                            if (sbyte.TryParse(((int)decimalValue).ToString(), out sbyteValue))
                            {
                                result = sbyteValue;
                                success = true;
                            }
                        }
                    }
                }
                else if (exactTargetType == typeof(string))
                {
                    // Any non-null value converts to string through ToString, so this branch
                    // cannot fail.
                    result = value.ToString();
                    success = true;
                }

                else if (exactTargetType == typeof(decimal))
                {
                    success = false;
                    decimal decimalValue;
                    if (decimal.TryParse(value.ToString(), out decimalValue))
                    {
                        result = decimalValue;
                        success = true;
                    }
                }
            }

            // For a nullable target, a null input yields an empty string reported as success, not
            // null. The same happens for a non-null value whose type has no branch, e.g. "5" for a
            // long? target.
            if (isNullableType && result == null && !success.HasValue)
            {
                result = string.Empty;
                success = true;
            }

            // On a failed parse the raw input is returned, so "abc" for an int target comes back
            // as "abc" with success false.
            if (success.HasValue && !success.Value)
            {
                result = value;
            }

            return result;
        }

        /// <summary>
        /// Converts back.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="targetType">Type of the target.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// It always returns the given value.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
}
