/*
 * Compares Key32 values by their Key field and hashes them with the struct's own GetHashCode.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data
{
    public class Key32Comparer : IEqualityComparer<Key32>
    {
        public bool Equals(Key32 b1, Key32 b2)
        { return b1.Key == b2.Key; }

        public int GetHashCode(Key32 bx)
        { return bx.GetHashCode(); }
    }
}
