/*
 * Reports fixed capacities for a Yci table and looks for unused keys in it, building each
 * candidate with CreateYciKey. Both searches return Key16.Empty when the table is null or nothing
 * in their range is free. The capacity getters ignore the table's contents.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class YciTableExtension
    {
        private const ushort STITCH_LINKING_YCI_MAIN_NUMBERS_MAX = 20;
        private const ushort STITCH_LINKING_YCI_SUB_NUMBERS_MAX = 20;

        /// <summary>
        /// Exclusive bound for the sub search, so it offers only subs 1, 2 and 3. That is fewer
        /// than the 20 that GetNumberOfSubKeys reports.
        /// </summary>
        private const ushort STITCH_LINKING_YCI_SUB_NUMBERS_USED = 4;


        public static ushort GetNumberOfMainKeys(this ITableYci tableYci)
        {
            return STITCH_LINKING_YCI_MAIN_NUMBERS_MAX;
        }

        public static ushort GetNumberOfSubKeys(this ITableYci tableYci)
        {
            return STITCH_LINKING_YCI_SUB_NUMBERS_MAX;
        }


        /// <summary>
        /// Sub numbers start at 1, not 0. Tries sub numbers 1 to 3 under mainKey's main number and
        /// returns Key16.Empty when all of them are taken or the table is null.
        /// </summary>
        public static Key16 GetNextFreeSubKey(this ITableYci yciTable, Key16 mainKey)
        {
            Key16 key = Key16.Empty;
            var tableMainNumber = mainKey.GetTableMainNumber();
            if (yciTable != null)
            {
                for (ushort subNumber = 1; subNumber < STITCH_LINKING_YCI_SUB_NUMBERS_USED; subNumber++)
                {
                    key = key.CreateYciKey(tableMainNumber, subNumber);
                    if (!yciTable.ContainsKey(key))
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }

        public static Key16 GetNextFreeMainKey(this ITableYci yciTable)
        {
            Key16 key = Key16.Empty;
            if (yciTable != null)
            {
                // Probes mains 1 through 20 inclusive with sub 1 only. A main whose sub-1 key is
                // absent counts as free even if other subs under it exist.
                for (ushort mainNumber = 1; mainNumber <= STITCH_LINKING_YCI_MAIN_NUMBERS_MAX; mainNumber++)
                {
                    key = key.CreateYciKey(mainNumber, 1);
                    if (!yciTable.ContainsKey(key))
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }

    }
}
