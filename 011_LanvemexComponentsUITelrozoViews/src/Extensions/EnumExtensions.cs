/*
 * Lists every value of an enum type, with the type inferred from the argument, and converts an
 * enum value to Int32.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class EnumExtensions
    {
        public static IEnumerable<T> EnumToList<T>(this T source) where T : IConvertible
        {
            return Enum.GetValues(typeof(T)).OfType<T>();
        }
        /// <summary>
        /// Convert.ToInt32 throws OverflowException for enum values outside the Int32 range.
        /// </summary>
        public static Int32 ToInt(Enum enumValue) {  return Convert.ToInt32(enumValue); }
    }
}
