/*
 * Emptiness checks for sequences that accept null: a null sequence counts as empty, and Any
 * enumerates at most one element.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class ObjectStateExtensions
    {
        public static bool IsNotNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return !IsNullOrEmpty(source);
        }
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> source)
        {
            return (source == null) || !source.Any();
        }
    }
}
