/*
 * Turns several boolean bindings into one three-state value and back, as for a check box with a
 * mixed state. Convert returns the shared boolean when the compared booleans agree, and null when
 * they differ. It stores a count that the next ConvertBack uses to limit how many boolean sources
 * it writes, so ConvertBack depends on the Convert call before it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;

namespace Lanvemex.Components.UI.CommonResources.Converter
{
    /// <summary>
    /// Converter for combining tri-state value from multibinding
    /// </summary>
    [ValueConversion(typeof(int), typeof(bool?))]
    public class Booleans2ThreeStateConverter : MarkupExtension, IMultiValueConverter
    {
        /// <summary>
        /// Set only when the first value is an int. Otherwise it is null, and ConvertBack falls
        /// back to the number of target types.
        /// </summary>
        private int? ConvertedValuesCount { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            int paramIndex = parameter != null ? int.Parse(parameter.ToString()) : 1;
            // Example: values {2, true, true, false} with no parameter give maxCount 2 and
            // reference true. Only the first two booleans are compared, so the result is true even
            // though the third is false.
            var maxCount = values[0] is int valueCount ? valueCount * paramIndex : values.Length;
            ConvertedValuesCount = values[0] is int ? maxCount : null;

            var reference = values[0] is bool ? values[0] as bool? : values[1] as bool?;

            if (reference != null)
            {
                var index = 0;
                foreach (var value in values)
                {
                    if (value is bool boolVal)
                    {
                        if (index >= maxCount) break;
                        if (boolVal != (bool)reference) return null;
                        index++;
                    }
                }

                return reference;
            }
            return null;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var index = 0;
            var maxCount = ConvertedValuesCount ?? targetTypes.Length;
            var convertedValues = new List<object>();
            foreach (var type in targetTypes)
            {
                if (index >= maxCount) break;

                if (type == typeof(int))
                {
                    // The int slot gets Binding.DoNothing so that the count source is left
                    // unchanged.
                    convertedValues.Add(Binding.DoNothing);
                }
                else
                {
                    // A null (mixed) state is written back as false to each boolean source.
                    convertedValues.Add(value ?? false);
                    ++index;
                }
            }

            return convertedValues.ToArray();
        }
    }
}
