/*
 * Maps each ControlDataKind to a value through two arrays: a per-kind slot table holding either an
 * absent marker or a position, and a packed array of values at those positions. Reads, writes and
 * removals turn the key into its enum ordinal and index the slot table directly, so a kind whose
 * ordinal lies outside the table throws IndexOutOfRangeException rather than being treated as
 * missing. Writes append new values at the current count, and removals close the gap and re-point
 * the affected slots. A static table counts reads per kind; DumpAccessCounts turns it into text.
 */
using System;
using System.Text;
namespace A
{
    using Lanvemex.Components.Data.PatternData.State;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    internal sealed class ControlDataKindMap<TValue> : IDictionary<ControlDataKind, TValue> where TValue : class
    {
        private const global::System.SByte UnusedSlot = unchecked(-128);

        /// <summary>
        /// Indexed by enum ordinal; each entry is either the absent marker compared against
        /// throughout the class or the position of that kind's value in items.
        /// </summary>
        private readonly global::System.SByte[] slotIndices;

        /// <summary>
        /// Packed value storage: only the first itemCount entries are live, and the array is
        /// replaced by a larger one when a new key arrives while it is full.
        /// </summary>
        private TValue[] items;

        /// <summary>
        /// Number of live entries in items and also the position the next new key is given; it is
        /// sbyte, like the slot entries that store positions.
        /// </summary>
        private global::System.SByte itemCount;

        /// <summary>
        /// Static, so one table is shared by every map with the same TValue; only the indexer
        /// getter and TryGetValue add to it, while ContainsKey, the setter and enumeration do not.
        /// </summary>
        private static long[] accessCounts;

        public ControlDataKindMap()
        {
            slotIndices = new global::System.SByte[CUJ.J(331684)];
            for (int i = CUJ.J(331688); i < slotIndices.Length; i += CUJ.J(331696))
            {
                slotIndices[i] = (sbyte)CUJ.J(331692);
            }

            items = new TValue[CUJ.J(331700)];
            itemCount = (sbyte)CUJ.J(331704);
        }

        /// <summary>
        /// Copies the slot table and the items array element by element, so later adds or removals
        /// on either map leave the other unchanged, but both still refer to the same TValue
        /// objects.
        /// </summary>
        public ControlDataKindMap(ControlDataKindMap<TValue> other)
        {
            slotIndices = new sbyte[CUJ.J(331708)];
            for (int k = CUJ.J(331712); k < slotIndices.Length; k += CUJ.J(331716))
            {
                slotIndices[k] = other.slotIndices[k];
            }

            items = new TValue[other.items.Length];
            for (int j = CUJ.J(331720); j < items.Length; j += CUJ.J(331724))
            {
                items[j] = other.items[j];
            }

            itemCount = other.itemCount;
        }

        static ControlDataKindMap()
        {
            ControlDataKindMap<TValue>.accessCounts = new long[CUJ.J(331728)];
        }

        /// <summary>
        /// A missing kind returns null (default of a class type) instead of throwing, so callers
        /// cannot tell a missing key from a stored null here.
        /// </summary>
        public TValue this[ControlDataKind kind]
        {
            get
            {
                int index = (int)kind;
                ControlDataKindMap<TValue>.accessCounts[index] += CUJ.J(331536);
                if (slotIndices[index] == CUJ.J(331540))
                {
                    return default(TValue);
                }

                return items[slotIndices[index]];
            }

            // A kind not yet present gets the next free position; a kind already present keeps its
            // position and only its value is replaced.
            set
            {
                int index = (int)kind;
                if (slotIndices[index] == CUJ.J(331544))
                {
                    // When every position is in use, existing values are copied into a new array
                    // before the append.
                    if (items.Length == itemCount)
                    {
                        TValue[] array = new TValue[CUJ.J(331548)];
                        for (int j = CUJ.J(331552); j < items.Length; j += CUJ.J(331556))
                        {
                            array[j] = items[j];
                        }

                        items = array;
                    }

                    slotIndices[index] = itemCount;
                    itemCount = (sbyte)(itemCount + CUJ.J(331560));
                    items[slotIndices[index]] = value;
                    return;
                }

                // Overwrite in place: the count and slot table are untouched.
                items[slotIndices[index]] = value;
            }
        }

        /// <summary>
        /// Same lookup as the getter, also counting the access, but reports presence through the
        /// return value.
        /// </summary>
        public bool TryGetValue(ControlDataKind kind, out TValue retValue)
        {
            int index = (int)kind;
            ControlDataKindMap<TValue>.accessCounts[index] += CUJ.J(331564);
            if (slotIndices[index] == CUJ.J(331568))
            {
                retValue = default(TValue);
                return CUJ.J(331572) != 0;
            }

            retValue = items[slotIndices[index]];
            return CUJ.J(331576) != 0;
        }

        public bool ContainsKey(ControlDataKind kind)
        {
            int index = (int)kind;
            return (slotIndices[index] == CUJ.J(331580) ? 1 : 0) == CUJ.J(331584);
        }

        /// <summary>
        /// Yields kinds in ascending ordinal order, not in the order they were added, so it can
        /// differ from the order of Values.
        /// </summary>
        public IEnumerable<ControlDataKind> ContainedKeys
        {
            get
            {
                for (int i = CUJ.J(449192); i < slotIndices.Length; i += CUJ.J(449212))
                {
                    if (slotIndices[i] != CUJ.J(449196))
                    {
                        yield return (ControlDataKind)i;
                    }
                }
            }
        }

        IEnumerator<KeyValuePair<ControlDataKind, TValue>> IEnumerable<KeyValuePair<ControlDataKind, TValue>>.GetEnumerator()
        {
            for (int i = CUJ.J(449244); i < slotIndices.Length; i += CUJ.J(449264))
            {
                if (slotIndices[i] != CUJ.J(449248))
                {
                    yield return new KeyValuePair<ControlDataKind, TValue>((ControlDataKind)i, items[slotIndices[i]]);
                }
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            for (int i = CUJ.J(449284); i < slotIndices.Length; i += CUJ.J(449304))
            {
                if (slotIndices[i] != CUJ.J(449288))
                {
                    yield return new KeyValuePair<ControlDataKind, TValue>((ControlDataKind)i, items[slotIndices[i]]);
                }
            }
        }

        /// <summary>
        /// Values after the removed position are moved down to close the gap, the count drops, and
        /// every slot pointing above the removed position is lowered so it still finds its value;
        /// the removed kind's slot is then set back to the absent marker.
        /// </summary>
        public bool RemoveKey(ControlDataKind kind)
        {
            int num = (int)kind;
            int num2 = slotIndices[num];
            if (num2 == CUJ.J(331600))
            {
                return CUJ.J(331604) != 0;
            }

            for (int i = num2; i < itemCount - CUJ.J(331616); i += CUJ.J(331612))
            {
                items[i] = items[i + CUJ.J(331608)];
            }

            itemCount = (sbyte)(itemCount - CUJ.J(331620));
            // The whole slot table is scanned because positions are not ordered by kind.
            for (int j = CUJ.J(331624); j < slotIndices.Length; j += CUJ.J(331632))
            {
                if (slotIndices[j] > num2)
                {
                    slotIndices[j] = (sbyte)(slotIndices[j] - CUJ.J(331628));
                }
            }

            slotIndices[num] = (sbyte)CUJ.J(331636);
            return CUJ.J(331640) != 0;
        }

        /// <summary>
        /// Goes through the indexer setter, so adding an existing key overwrites it instead of
        /// throwing.
        /// </summary>
        public void Add(ControlDataKind key, TValue value)
        {
            this[key] = value;
        }

        public ICollection<ControlDataKind> Keys
        {
            get
            {
                IEnumerable<ControlDataKind> keys = ContainedKeys;
                ControlDataKind[] array = keys.ToArray();
                return array;
            }
        }

        bool IDictionary<ControlDataKind, TValue>.Remove(ControlDataKind kind)
        {
            return this.RemoveKey(kind);
        }

        /// <summary>
        /// Returns live values in storage order, which is order of first insertion adjusted by
        /// removals, so it need not line up with Keys.
        /// </summary>
        public ICollection<TValue> Values
        {
            get
            {
                IEnumerable<TValue> enumerable = items.Take(itemCount);
                IEnumerable<TValue> source = enumerable;
                TValue[] array = source.ToArray();
                return array;
            }
        }

        public void Add(KeyValuePair<ControlDataKind, TValue> item)
        {
            this[item.Key] = item.Value;
        }

        /// <summary>
        /// Only the slot table and count are reset; the old values stay in items until overwritten.
        /// </summary>
        public void Clear()
        {
            for (int i = CUJ.J(331644); i < slotIndices.Length; i += CUJ.J(331652))
            {
                slotIndices[i] = (sbyte)CUJ.J(331648);
            }

            itemCount = (sbyte)CUJ.J(331656);
        }

        /// <summary>
        /// TValue is constrained only to class, so == here is reference equality.
        /// </summary>
        public bool Contains(KeyValuePair<ControlDataKind, TValue> item)
        {
            return this[item.Key] == item.Value;
        }

        /// <summary>
        /// Writes pairs to consecutive positions from arrayIndex, in ascending kind order; an array
        /// too short throws partway through.
        /// </summary>
        public void CopyTo(KeyValuePair<ControlDataKind, TValue>[] array, int arrayIndex)
        {
            int i = arrayIndex;
            IEnumerator<KeyValuePair<ControlDataKind, TValue>> enumerator = ((IEnumerable<KeyValuePair<ControlDataKind, TValue>>)this).GetEnumerator();
            try
            {
                while (MUJ.J(enumerator))
                {
                    KeyValuePair<ControlDataKind, TValue> current = enumerator.Current;
                    array[i] = current;
                    i += CUJ.J(331660);
                }
            }
            finally
            {
                // Runs even when writing into array throws, so the enumerator is handed on in
                // every case.
                if (enumerator != null)
                {
                    QUJ.J(enumerator);
                }
            }
        }

        public int Count
        {
            get
            {
                return itemCount;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return CUJ.J(331664) != 0;
            }
        }

        public bool Remove(KeyValuePair<ControlDataKind, TValue> item)
        {
            if (Contains(item))
            {
                return this.RemoveKey(item.Key);
            }

            return CUJ.J(331668) != 0;
        }

        /// <summary>
        /// Appends one formatted entry per loop index, combining the index, a shared string and
        /// that index's count from the static table.
        /// </summary>
        public static string DumpAccessCounts()
        {
            StringBuilder stringBuilder = SOJ.J();
            for (int i = CUJ.J(331672); i < CUJ.J(331680); i += CUJ.J(331676))
            {
                FUJ.J(stringBuilder, OVY.J(i, HUJ.J(187364), ControlDataKindMap<TValue>.accessCounts[i]));
            }

            return ZUJ.J(stringBuilder);
        }
    }
}
