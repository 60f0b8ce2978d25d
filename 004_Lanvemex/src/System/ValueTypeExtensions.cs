using System.Numerics;

namespace System
{
    /// <summary>
    /// Provides extension methods for the <see cref="ValueType"/> class.
    /// </summary>
    public static class ValueTypeExtensions
    {
        #region Extension methods

        /// <summary>
        /// Determines whether an object of type <see cref="ValueType"/> is numeric.
        /// </summary>
        /// <param name="value">An instance of the <see cref="ValueType"/> class.</param>
        /// <returns>A value indicating whether the incoming value is a number.</returns>
        public static bool IsNumeric(this ValueType value)
        {
            // Only built-in numeric types and BigInteger count as numeric. Char, bool, enums and
            // nullable wrappers around other structs return false.
            return value is Byte
                || value is Int16
                || value is Int32
                || value is Int64
                || value is SByte
                || value is UInt16
                || value is UInt32
                || value is UInt64
                || value is Decimal
                || value is Double
                || value is Single
                || value is BigInteger;
        }

        /// <summary>
        /// Determines whether an object of type <see cref="ValueType"/> is float-point number.
        /// </summary>
        /// <param name="value">An instance of the <see cref="ValueType"/> class.</param>
        /// <returns>A value indicating whether the incoming value is float-point number.</returns>
        public static bool IsFloat(this ValueType value)
        {
            return value is Single || value is Double || value is Decimal;
        }

        /// <summary>
        /// The method compares two numbers of the <see cref="ValueType"/> class.
        /// </summary>
        /// <param name="value1">An instance of the <see cref="ValueType"/> class.</param>
        /// <param name="value2">An instance of the <see cref="ValueType"/> class.</param>
        /// <returns>The method that returns a number indicating whether this instance is less than, 
        /// equal to, or greater than a specified value.</returns>
        /// <exception cref="System.ArgumentException">One of parameters is not a numeric type number,
        /// or incoming number cannot be converted to double numeric type.</exception>
        public static int CompareTo(this ValueType value1, ValueType value2)
        {
            if (!value1.IsNumeric()) throw new ArgumentException("Value is not a number.");
            if (!value2.IsNumeric()) throw new ArgumentException("Value is not a number.");

            // Two BigIntegers are compared exactly. Every other pair goes through double.
            if (value1 is BigInteger & value2 is BigInteger)
            {
                var bigInt1 = (BigInteger)value1;
                var bigInt2 = (BigInteger)value2;

                return BigInteger.Compare(bigInt1, bigInt2);
            }

            // Converting to double loses precision beyond 2^53. For example, long 9007199254740993
            // and 9007199254740992 compare as equal.
            double num1;
            try
            {
                num1 = value1 is BigInteger ? (double)(BigInteger)value1 : Convert.ToDouble(value1);
            }
            catch (OverflowException)
            {
                throw new ArgumentException("The first number cannot be converted to double.");
            }

            double num2;
            try
            {
                num2 = value2 is BigInteger ? (double)(BigInteger)value2 : Convert.ToDouble(value2);
            }
            catch (OverflowException)
            {
                throw new ArgumentException("The second number cannot be converted to double.");
            }

            // Double.CompareTo orders NaN before every other value, including negative infinity,
            // and treats two NaNs as equal.
            return num1.CompareTo(num2);
        }

        /// <summary>
        /// The value as text in the invariant culture.
        /// </summary>
        public static string ToStringInvariant(this ValueType value)
        {
            return Convert.ToString(value, Globalization.CultureInfo.InvariantCulture);
        }

        #endregion Extension methods
    }
}
