/*
 * LINQ-style helpers for sequences. They build hash sets, run an action on each item, and add one
 * item at the end or the start.
 */
using System.Collections.Generic;

namespace Lanvemex.ExtensionMethods
{
    public static class EnumerableTExtension
    {
        #region Add 1.11.3-10003
        public static HashSet<T> ToHashSet<T>(this IEnumerable<T> source)
        {
            HashSet<T> result = new HashSet<T>();
            foreach (var item in source)
                result.Add(item);
            return result;
        }

        /// <summary>
        /// Keeps the last item for each key that action returns. For [1,2,3,4] with x % 2, the set
        /// is {3,4}. A null key throws from the Dictionary.
        /// </summary>
        public static HashSet<T> ToHashSet<T, TResult>(this IEnumerable<T> source, System.Func<T, TResult> action)
        {
            Dictionary<TResult, T> dic = new Dictionary<TResult, T>();

            foreach (var item in source)
                dic[action(item)] = item;

            return new HashSet<T>(dic.Values);
        }
        #endregion

        public static void ForEach<T>(this IEnumerable<T> source, System.Action<T> action)
        {
            // A null source does nothing instead of throwing.
            if (source == null) return;
            foreach (var s in source)
                action(s);
        }

        /// <summary>
        /// Lazy: items is read only when the result is enumerated, and item comes after all of it.
        /// </summary>
        public static IEnumerable<T> Concat<T>(this IEnumerable<T> items, T item)
        {
            foreach (T i in items) yield return i;
            yield return item;
        }

        /// <summary>
        /// Lazy as well: item is yielded first, before items is read at all.
        /// </summary>
        public static IEnumerable<T> AppendAhead<T>(this IEnumerable<T> items, T item)
        {
            yield return item;
            foreach (T i in items) yield return i;
        }
    }
}
