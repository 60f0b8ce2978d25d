/*
 * Lazily filters an untyped sequence, yielding, in their original order, the items that are not of
 * type TRemove.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.ExtensionMethods
{
    public static class EnumerableExtension
    {
        public static IEnumerable NotOfType<TRemove>(this IEnumerable source)
        {
            // Because this is an iterator, this null check runs only on the first MoveNext, not
            // when the method is called.
            if (source == null) throw new ArgumentNullException(nameof(source));
            foreach (var item in source)
            {
                if (item is TRemove) continue;
                yield return item;
            }
        }
    }
}
