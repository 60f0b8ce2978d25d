using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The main and sub number of a table key, which its callers read and set: the main number in
    /// the low byte, the sub number in the high byte, as
    /// <see cref="ColorTableKeyExtension.CreateColorKey(Key16, ushort, ushort)"/> builds a key. A main
    /// number above 255 spills into the high byte, as there: such a key has no sub number.
    /// </summary>
    public static class TableKeyExtension
    {
        /// <summary>
        /// Gets the main number of a key.
        /// </summary>
        public static ushort GetTableMainNumber(this Key16 key)
        {
            return (byte)key.Key;
        }

        /// <summary>
        /// Gets the sub number of a key.
        /// </summary>
        public static ushort GetTableSubNumber(this Key16 key)
        {
            return (byte)(key.Key >> 8);
        }

        /// <summary>
        /// Gets the key with the given main number and the sub number of this key; a main number
        /// above 255 takes the whole key.
        /// </summary>
        public static Key16 SetTableMainNumber(this Key16 key, ushort mainNumber)
        {
            key.Key = mainNumber > 0xFF ? mainNumber : (ushort)((key.Key & 0xFF00) | mainNumber);
            return key;
        }

        /// <summary>
        /// Gets the key with the given sub number and the main number of this key.
        /// </summary>
        public static Key16 SetTableSubNumber(this Key16 key, ushort subNumber)
        {
            key.Key = (ushort)((key.Key & 0x00FF) | (subNumber << 8));
            return key;
        }
    

        /// <summary>
        /// Gets the key of the given main number with no sub number (the formula table's keys).
        /// </summary>
        public static Key16 CreateKey16FromMainKey(this Key16 key, ushort mainNumber)
        {
            return new Key16(0).SetTableMainNumber(mainNumber);
        }

        /// <summary>
        /// Gets the key with the given main and sub number.
        /// </summary>
        public static Key16 CreateKey16FromMainAndSubKey(this Key16 key, ushort mainNumber, ushort subNumber)
        {
            return new Key16(0).SetTableSubNumber(subNumber).SetTableMainNumber(mainNumber);
        }

        /// <summary>
        /// Gets this key with the given main number (<see cref="SetTableMainNumber"/>).
        /// </summary>
        public static Key16 CreateKey16ButMainKey(this Key16 key, ushort mainNumber)
        {
            return key.SetTableMainNumber(mainNumber);
        }

        /// <summary>
        /// Gets this key with the given sub number (<see cref="SetTableSubNumber"/>).
        /// </summary>
        public static Key16 CreateKey16ButSubKey(this Key16 key, ushort subNumber)
        {
            return key.SetTableSubNumber(subNumber);
        }

        /// <summary>
        /// Gets the line of the key, or null where the table holds none under it.
        /// </summary>
        public static ITableItemRefShapeLine FirstOrDefaultRef(this ITableRefShapeLine table, Key16 key)
        {
            return table.ContainsKey(key) ? table[key] : null;
        }

        /// <summary>
        /// Gets the key of a new sub line of a line: its main number, the sub number after the
        /// highest one the table holds under that main number.
        /// </summary>
        public static Key16 GetNextSublineKey(this ITableRefShapeLine table, Key16 line)
        {
            ushort mainNumber = line.GetTableMainNumber();
            ushort subNumber = 0;
            foreach (Key16 key in table.Keys)
            {
                if (key.GetTableMainNumber() == mainNumber && key.GetTableSubNumber() > subNumber)
                {
                    subNumber = key.GetTableSubNumber();
                }
            }
            return line.CreateKey16FromMainAndSubKey(mainNumber, (ushort)(subNumber + 1));
        }
            /// <summary>
        /// Reads the keys of a text that lists them separated by '&amp;', as a grouping item writes
        /// them (<see cref="A.GYDStorageExtensions.ToCs16"/>); false when one isn't a key.
        /// </summary>
        public static bool TryParse(this string text, out Key16[] keys)
        {
            string[] parts = text.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries);
            keys = new Key16[parts.Length];
            for (int i = 0; i < parts.Length; i++)
            {
                if (!Key16.TryParse(parts[i], out keys[i]))
                    return false;
            }
            return true;
        }
}
}
