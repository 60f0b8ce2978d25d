/*
 * Holds a set of integers drawn from a fixed inclusive range of at most 64 values as the bits of
 * one ulong, where bit k marks the value smallestValue + k. Operations taking another instance
 * combine the two masks directly once the lower bounds match. The IEnumerable overloads first fold
 * the in-range items into a local mask. Depending on the method, an out-of-range item is skipped,
 * ends the call with false, or throws. Counting and enumeration both walk the same mask, so
 * members are listed in ascending order.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Lanvemex.Components.Infrastructure.Datastructures
{
    public class SetOfSmallIntRange : ISet<int>
    {
        /// <summary>
        /// Bit k is set when smallestValue + k is a member; bits at or above the range width stay
        /// clear as long as values enter only through the range checks.
        /// </summary>
        private ulong mask;
        /// <summary>
        /// Both bounds are inclusive and fixed for the lifetime of the set.
        /// </summary>
        private int smallestValue, largestValue;

        public SetOfSmallIntRange(int smalestValue, int largestValue)
        {
            if (smalestValue > largestValue) throw new InvalidOperationException("SetOfSmallIntRange range size must be greater or equal to 0");
            // The width must fit in 64 bits: a range of 0..63 gives 64 and is accepted, while
            // 0..64 gives 65 and throws.
            if ((largestValue - smalestValue) + 1 > 64) throw new InvalidOperationException("SetOfSmallIntRange range size must be greater or equal to 0");

            this.mask = 0;
            this.smallestValue = smalestValue;
            this.largestValue = largestValue;
        }

        /// <summary>
        /// Copies the ulong mask by value, so later changes to either set do not affect the other.
        /// </summary>
        public SetOfSmallIntRange(SetOfSmallIntRange other)
        {
            this.mask = other.mask;
            this.smallestValue = other.smallestValue;
            this.largestValue = other.largestValue;
        }

        public bool Add(int item)
        {
            if (item < smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            if (item > largestValue) throw new InvalidOperationException("Set only supports values in its range");
            // After the two range checks the offset already lies in 0..63, so the & 63 leaves it
            // unchanged. For example, in range 10..15, adding 12 tests and sets bit 2, value 4.
            if ((mask & ((ulong)1 << ((item - smallestValue) & 63))) != 0) return false;
            this.mask |= (ulong)1 << ((item - smallestValue) & 63);
            return true;
        }

        /// <summary>
        /// Only the lower bounds are compared, so a set with the same start but a different end is
        /// still accepted here.
        /// </summary>
        public void ExceptWith(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            this.mask &= (~other.mask);
        }

        /// <summary>
        /// Values outside the range cannot be members, so they are ignored instead of rejected.
        /// </summary>
        public void ExceptWith(IEnumerable<int> other)
        {
            foreach (var item in other)
            {
                if (item < smallestValue) continue;
                if (item > largestValue) continue;
                this.mask &= ~((ulong)1 << ((item - smallestValue) & 63));
            }
        }

        public void IntersectWith(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            this.mask &= other.mask;
        }

        /// <summary>
        /// The in-range items are gathered first and applied in one AND, which clears every member
        /// not named in the sequence.
        /// </summary>
        public void IntersectWith(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) continue;
                if (item > largestValue) continue;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            this.mask &= localMask;
        }

        public bool IsProperSubsetOf(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            return ((this.mask & other.mask) == this.mask) && (this.mask != other.mask);
        }

        public bool IsProperSubsetOf(IEnumerable<int> other)
        {
            // Out-of-range items are dropped from the comparison mask. They cannot be in this set,
            // so they never block the subset test. They do still make the sequence differ from
            // this set.
            ulong localMask = 0;
            bool hasOutOfRange = false;
            foreach (var item in other)
            {
                if (item < smallestValue) { hasOutOfRange = true; continue; }
                if (item > largestValue) { hasOutOfRange = true; continue; }
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            // For example, in range 0..3 with this = {1} and a sequence of {1, 9}, localMask
            // equals mask, but the out-of-range 9 still makes the result true.
            return ((this.mask & localMask) == this.mask) && (this.mask != localMask || hasOutOfRange);
        }

        public bool IsProperSupersetOf(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            return ((this.mask & other.mask) == other.mask) && (this.mask != other.mask);
        }

        /// <summary>
        /// An out-of-range item can never be contained in this set, so the method answers false as
        /// soon as it sees one.
        /// </summary>
        public bool IsProperSupersetOf(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) return false;
                if (item > largestValue) return false;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            return ((this.mask & localMask) == localMask) && (this.mask != localMask);
        }

        public bool IsSubsetOf(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            return ((this.mask & other.mask) == this.mask);
        }

        /// <summary>
        /// Items outside the range are skipped, because they cannot make a member of this set go
        /// missing.
        /// </summary>
        public bool IsSubsetOf(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) continue;
                if (item > largestValue) continue;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            return ((this.mask & localMask) == this.mask);
        }

        public bool IsSupersetOf(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            return ((this.mask & other.mask) == other.mask);
        }

        /// <summary>
        /// As with IsProperSupersetOf, the first out-of-range item settles the answer as false.
        /// </summary>
        public bool IsSupersetOf(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) return false;
                if (item > largestValue) return false;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            return ((this.mask & localMask) == localMask);
        }

        public bool Overlaps(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            // For an unsigned mask, > 0 means that at least one common bit is set.
            return (this.mask & other.mask) > 0;
        }

        public bool Overlaps(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) continue;
                if (item > largestValue) continue;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            return (this.mask & localMask) > 0;
        }

        public bool SetEquals(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            return this.mask == other.mask;
        }

        /// <summary>
        /// An out-of-range item means the sequence holds a value this set cannot hold, so the sets
        /// cannot be equal.
        /// </summary>
        public bool SetEquals(IEnumerable<int> other)
        {
            ulong localMask = 0;
            foreach (var item in other)
            {
                if (item < smallestValue) return false;
                if (item > largestValue) return false;
                localMask |= (ulong)1 << ((item - smallestValue) & 63);
            }
            return this.mask == localMask;
        }

        public void SymmetricExceptWith(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            this.mask ^= other.mask;
        }

        /// <summary>
        /// Each occurrence toggles its bit, so a value listed twice, as in {2, 2}, leaves the set
        /// unchanged.
        /// </summary>
        public void SymmetricExceptWith(IEnumerable<int> other)
        {
            foreach (var item in other)
            {
                if (item < smallestValue) continue;
                if (item > largestValue) continue;
                this.mask ^= (ulong)1 << ((item - smallestValue) & 63);
            }
        }

        public void UnionWith(SetOfSmallIntRange other)
        {
            if (other.smallestValue != smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            int width = largestValue - smallestValue + 1;
            // A shift by 64 is masked down to a shift by 0 in C#, so a width of 64 needs its own
            // case. A width of 6 gives (1 << 6) - 1 = 63, the low six bits.
            ulong rangeMask = width == 64 ? ulong.MaxValue : ((ulong)1 << width) - 1;
            // This rejects a set with the same lower bound but a wider range whenever it holds
            // values above largestValue.
            if ((other.mask & ~rangeMask) != 0) throw new InvalidOperationException("Set only supports values in its range");
            this.mask |= other.mask;
        }

        /// <summary>
        /// Unlike the other sequence overloads, this one throws on an out-of-range item, and items
        /// before it have already been added.
        /// </summary>
        public void UnionWith(IEnumerable<int> other)
        {
            foreach (var item in other)
            {
                if (item < smallestValue) throw new InvalidOperationException("Set only supports values in its range");
                if (item > largestValue) throw new InvalidOperationException("Set only supports values in its range");
                this.mask |= (ulong)1 << ((item - smallestValue) & 63);
            }
        }

        /// <summary>
        /// The explicit interface member drops the bool that reports whether the value was new.
        /// </summary>
        void ICollection<int>.Add(int item)
        {
            this.Add(item);
        }

        public void Clear()
        {
            this.mask = 0;
        }

        /// <summary>
        /// Unlike Add and Remove, an out-of-range query returns false instead of throwing.
        /// </summary>
        public bool Contains(int item)
        {
            if (item < smallestValue) return false;
            if (item > largestValue) return false;
            return (this.mask & ((ulong)1 << ((item - smallestValue) & 63))) > 0;
        }

        /// <summary>
        /// Writes the members in ascending order starting at arrayIndex, relying on the array's own
        /// bounds check if it is too short.
        /// </summary>
        public void CopyTo(int[] array, int arrayIndex)
        {
            int localIndex = 0;
            foreach (var item in this)
            {
                array[arrayIndex + localIndex] = item;
                localIndex += 1;
            }
        }

        public int Count
        {
            get
            {
                ulong i = mask;
                int count = 0;
                while (i != 0)
                {
                    count = count + 1;
                    // i & (i - 1) clears the lowest set bit, so the loop runs once per member. For
                    // mask 1011 it goes to 1010, then 1000, then 0, for a count of 3.
                    i = i & (i - 1);
                }
                return count;
            }
        }

        public bool IsReadOnly => false;

        public bool Remove(int item)
        {
            // Removal of a value outside the range throws, matching Add but not Contains.
            if (item < smallestValue) throw new InvalidOperationException("Set only supports values in its range");
            if (item > largestValue) throw new InvalidOperationException("Set only supports values in its range");
            if ((this.mask & ((ulong)1 << ((item - smallestValue) & 63))) != 0)
            {
                this.mask &= ~((ulong)1 << ((item - smallestValue) & 63));
                return true;
            }
            return false;
        }

        public IEnumerator<int> GetEnumerator()
        {
            // The mask is copied into a local when enumeration begins, so changing the set during
            // a foreach neither throws nor alters the values being listed.
            ulong i = mask;
            int value = 0;

            // The loop ends once no higher bits remain. With smallestValue 10 and mask 101 it
            // yields 10 and then 12.
            while (i != 0)
            {
                if ((i & 1) != 0)
                {
                    yield return value + this.smallestValue;
                }
                value = value + 1;
                i >>= 1;
            }
        }

        /// <summary>
        /// The non-generic enumerator hands back the generic iterator, so both list the same
        /// values.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
