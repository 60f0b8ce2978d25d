/*
 * Picks a shape mark key for a new entry, either by filling the lowest unused number or by going
 * one past the largest key. A null table gives Key16.Empty.
 */
using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ShapeMarkTableExtension
    {
        public static Key16 GetNextFreeKey(this ITableRefShapeMark tableShapeMark)
        {
            var key = Key16.Empty;
            if (tableShapeMark != null)
            {
                ushort number = 0;

                // Counts up from 0 until a number is missing: with keys 0, 1 and 3 present it
                // returns 2.
                for (key = key.CreateShapeMarkKey(number); tableShapeMark.ContainsKey(key); key = key.CreateShapeMarkKey(number))
                {
                    number += 1;
                }
            }
            return key;
        }

        public static Key16 GetNextUpperKey(this ITableRefShapeMark tableShapeMark)
        {
            var key = Key16.Empty;
            if (tableShapeMark != null)
            {
                // When Max() gives null the number starts from 0, so the result is key 1. A
                // largest key number of 17 gives 18.
                ushort maxkey = tableShapeMark.Max()?.Key.GetShapeMarkNumber() ?? 0;

                maxkey += 1;

                return key.CreateShapeMarkKey(maxkey);
            }
            return key;
        }
    }
}
