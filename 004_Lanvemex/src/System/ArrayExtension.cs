/*
 * Converts arrays to and from text joined by a separator character, and searches an array for an
 * item. ToString writes each element followed by the separator and then drops the last separator,
 * formatting double arrays in the invariant culture. TryParse splits the input on the separator
 * and parses each part through a public static Parse method that it finds by reflection on T. For
 * double it uses the invariant culture, as ToString does, and it fills the output array only when
 * every part parses. IndexOf is a linear search by value equality.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace System
{
    /// <summary>
    /// Provides extension methods for the <see cref="System.Array"/> class.
    /// </summary>
    public static class ArrayExtension
    {
        /// <summary>
        /// Перегружает стандартный метод <see cref="O:System.Array.ToString"/>.
        /// </summary>
        /// <param name="array">
        /// Массив, для которого необходимо выполнить преобразование.
        /// </param>
        /// <param name="separator">
        /// Символ разделения элементов массива.
        /// </param>
        /// <returns>
        /// Строка с текстовым представлением массива.
        /// </returns>
        public static string ToString(this Array array, char separator)
        {
            // One builder collects every element and separator so the result is built without
            // intermediate strings.
            var builder = new StringBuilder();

            for (var index = 0; index < array.Length; index++)
            {
                // The test is on the runtime type of the whole array, so only a double[] gets
                // invariant formatting; float, decimal, or doubles boxed in an object[] go through
                // Append(object), which uses the element's own ToString in the current culture.
                if (array is double[])
                    builder.Append(((double)array.GetValue(index)).ToString(System.Globalization.CultureInfo.InvariantCulture));
                else
                builder.Append(array.GetValue(index));

                // A separator is written after every element, including the last; the step after
                // the loop strips that trailing one.
                builder.Append(separator);
            }

            // For {1, 2} and ',' the builder holds "1,2," and becomes "1,2". The length guard
            // covers an empty array, where Remove would otherwise get a start index of -1.
            if (builder.Length > 0) builder.Remove(builder.Length - 1, 1);

            return builder.ToString();
        }

        /// <summary>
        /// Пытается создать массив из входной строки.
        /// </summary>
        /// <param name="input">
        /// Входная строка для десериализации массива.
        /// </param>
        /// <param name="separator">
        /// Символ разделения элементов массива.
        /// </param>
        /// <param name="array">
        /// Выходной массив.
        /// </param>
        /// <typeparam name="T">
        /// Тип элемента массива.
        /// </typeparam>
        /// <returns>
        /// Значение <see langword="true"/>, если выполнение успешно; 
        /// в противном случае значение <see langword="false"/>.
        /// </returns>
        public static bool TryParse<T>(string input, char separator, out T[] array)
        {
            // The double case gets its own branch so that parsing can use an explicit number style
            // and culture rather than the one-argument Parse.
            var type = typeof(T);
            if (type == typeof(double))
            {
                // A null or empty input returns false with a null array, so the empty string that
                // ToString gives for an empty array does not parse back to an empty array.
                if (!string.IsNullOrEmpty(input))
                {
                    try
                    {
                        // Looks up double.Parse(string, NumberStyles, IFormatProvider); Number
                        // plus AllowExponent accepts signs, a '.' decimal point, group separators
                        // and exponents, so "1.5e3" gives 1500.
                        var parser = type.GetMethod("Parse", new[] { typeof(string), typeof(System.Globalization.NumberStyles), typeof(IFormatProvider) });
                        var values = new List<T>();
                        // Split keeps empty parts, so "1;;2" with ';' yields an empty middle part
                        // that Parse rejects, and the whole call returns false.
                        foreach (var s in input.Split(separator))
                        {
                            if (parser != null)
                            {
                                // Reflection wraps exceptions from Parse in
                                // TargetInvocationException; the filter below catches only inner
                                // FormatException or OverflowException, and any other exception
                                // propagates to the caller.
                                var item = (T)parser.Invoke(null, new object[] { s, System.Globalization.NumberStyles.Number | System.Globalization.NumberStyles.AllowExponent, System.Globalization.CultureInfo.InvariantCulture });
                                values.Add(item);
                            }
                        }

                        // The output is assigned only after every part has parsed, so a failure
                        // part-way leaves array null rather than partly filled.
                        array = values.ToArray();
                        return true;
                    }
                    catch (FormatException)
                    {

                    }
                    catch (TargetInvocationException exception) when (exception.InnerException is FormatException || exception.InnerException is OverflowException)
                    {

                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(input))
                {
                    try
                    {
                        // For other types T needs a public static Parse(string) method, as int
                        // has; such one-argument methods parse in the current culture. If no such
                        // method exists, the call returns false at once.
                        var parser = type.GetMethod("Parse", new[] { typeof(string) });
                        if (parser == null) { array = null; return false; }
                        var values = new List<T>();
                        foreach (var s in input.Split(separator))
                        {
                            if (parser != null)
                            {
                                var item = (T)parser.Invoke(null, new object[] { s });
                                values.Add(item);
                            }
                        }

                        array = values.ToArray();
                        return true;
                    }
                    catch (FormatException)
                    {

                    }
                    catch (TargetInvocationException exception) when (exception.InnerException is FormatException || exception.InnerException is OverflowException)
                    {

                    }
                }
            }

            // Reached for null or empty input or after a caught parse failure; the out parameter
            // must be assigned on every path.
            array = null;
            return false;
        }

        /// <summary>
        /// Returns the index of the first element equal to item, or -1. object.Equals matches null
        /// against a null element and compares boxed values by their own Equals, so an int 1 does
        /// not match a long 1.
        /// </summary>
        public static int IndexOf(this Array array, object item)
        {
            for (var i = 0; i < array.Length; i++)
            {
                if (object.Equals(array.GetValue(i), item))
                    return i;
            }

            return -1;
        }
    }
}
