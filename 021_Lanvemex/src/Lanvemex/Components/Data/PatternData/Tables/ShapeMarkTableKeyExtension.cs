/*
 * Maps shape mark numbers one to one onto key values. CreateShapeMarkKey stores the number as the
 * key and GetShapeMarkNumber reads it back.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ShapeMarkTableKeyExtension
    {
        private const UInt16 MAX_NUMBER = 0xFFFF;

        public static Key16 CreateShapeMarkKey(this Key16 key, ushort number)
        {
            if (number > 0xFFFF)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateShapeMarkKey: number = {0}, must be less than {1}",
                    TableKind.ShapeMark, (UInt16)0xFFFF));
            }

            key.Key = number;

            return key;
        }

        public static ushort GetShapeMarkNumber(this Key16 key)
        {
            return key.Key;
        }

        /// <summary>
        /// Combines both methods to step by one: key 17 becomes key 18.
        /// </summary>
        public static Key16 IncrementShapeMarKey(this Key16 key)
        {
            ushort number = key.GetShapeMarkNumber();
            number += 1;
            return key.CreateShapeMarkKey(number);
        }
    }
}
