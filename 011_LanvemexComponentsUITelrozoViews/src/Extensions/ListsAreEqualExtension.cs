/*
 * Compares two sequences ignoring order but counting duplicates: [1, 2, 2] equals [2, 1, 2] but
 * not [1, 1, 2]. Sorting uses the default comparer for T.
 */
using System.Collections.Generic;
using System.Linq;

namespace Lanvemex.Components.UI.TelrozoViews.Common.Extensions
{
    public static class ListsAreEqualExtension
    {
        public static bool IEnumerableEquals<T>(this IEnumerable<T> list1, IEnumerable<T> list2)
        {
            var orderedList1 = list1.OrderBy(t => t);
            var orderedList2 = list2.OrderBy(t => t);
            return orderedList1.SequenceEqual(orderedList2);
        }
    }
}
