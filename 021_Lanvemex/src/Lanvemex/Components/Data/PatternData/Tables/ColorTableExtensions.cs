/*
 * Gives fixed capacity figures for a color table and finds the first key it does not yet contain.
 * The capacity getters ignore the table's contents. Both searches return Key16.Empty when the
 * table is null or every candidate is taken, so callers must check for that value.
 */
using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ColorTableExtensions
    {
        private const ushort MAX_MAIN_NUMBER = 700;
        private const ushort MAX_SUB_NUMBER = 63;


        public static ushort GetNumberOfMainKeys(this ITableColor tableColor)
        {
            return MAX_MAIN_NUMBER;
        }

        public static ushort GetNumberOfSubKeys(this ITableColor tableColor)
        {
            return MAX_SUB_NUMBER;
        }

        /// <summary>
        /// Keeps mainKey's main number and tries sub numbers 0 through 63, which is 64 candidates.
        /// It returns the first key the table does not contain.
        /// </summary>
        public static Key16 GetNextFreeSubKey(this ITableColor tableColor, Key16 mainKey) 
        {
            Key16 key = Key16.Empty;
            var tableMainNumber = mainKey.GetTableMainNumber();
            if (tableColor != null)
            {
                for (ushort subNumber = 0; subNumber <= MAX_SUB_NUMBER; subNumber++)
                {
                    key = key.SetTableMainNumber(tableMainNumber).SetTableSubNumber(subNumber);
                    if (!tableColor.ContainsKey(key))
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }

        /// <summary>
        /// Tries main numbers 0 through 700 with sub 0 only. A main therefore counts as free
        /// whenever its sub-0 key is absent, even if other subs under it exist.
        /// </summary>
        public static Key16 GetNextFreeMainKey(this ITableColor tableColor) 
        {
            Key16 key = Key16.Empty; 
            if (tableColor != null)
            {
                for (ushort mainNumber = 0; mainNumber <= MAX_MAIN_NUMBER; mainNumber++)
                {
                    key = key.SetTableMainNumber(mainNumber).SetTableSubNumber(0);
                    if (!tableColor.ContainsKey(key))
                    {
                        return key;
                    }
                }
            }
            return Key16.Empty;
        }
    }
}
