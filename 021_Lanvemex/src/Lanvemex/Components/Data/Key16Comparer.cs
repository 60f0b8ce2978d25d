/*
 * Compares Key16 values by their Key field and hashes them with the struct's own GetHashCode.
 */
using System.Collections.Generic;

namespace Lanvemex.Components.Data
{
    public class Key16Comparer : IEqualityComparer<Key16>
    {
        public bool Equals(Key16 b1, Key16 b2)
        { return b1.Key == b2.Key; }

        public int GetHashCode(Key16 bx)
        { return bx.GetHashCode(); }
    }
}
