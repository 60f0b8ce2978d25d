/*
 * Encodes row range mark keys as main × 100 + sub, with main up to 399 and sub up to 99, and
 * decodes them by division and remainder by 100. IsDirectRowRangeMarkValue splits the key space at
 * 300.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class RowRangeMarkTableKeyExtension
    {
        private const UInt16 MAX_ROWRANGE_MAIN_NUMBER = 399;
        private const UInt16 MAX_ROWRANGE_SUB_MAXIMUM = 99;

        public static Key16 CreateRowRangeMarkKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            if (mainNumber > MAX_ROWRANGE_MAIN_NUMBER)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: mainNumber = {0}, must be less than {1}",
                    TableKind.RowRangeMark, MAX_ROWRANGE_MAIN_NUMBER));
            }

            if (subNumber > MAX_ROWRANGE_SUB_MAXIMUM)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: subNumber = {0}, must be less than {1}",
                    subNumber, MAX_ROWRANGE_SUB_MAXIMUM));
            }

            // Example: main 3 with sub 7 gives 307. The largest key, main 399 with sub 99, gives
            // 39999.
            key.Key = (UInt16)((mainNumber * 100) + subNumber);

            return key;
        }

        /// <summary>
        /// Always returns true without validating; 307 gives main 3, sub 7.
        /// </summary>
        public static Boolean GetRowRangeMarkMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            subNumber = (UInt16)(key.Key % 100);
            mainNumber = (UInt16)(key.Key / 100);

            return true;
        }

        public static ushort GetRowRangeMarkMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetRowRangeMarkMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }

        /// <summary>
        /// 300 is main 3, sub 0, so every key from main 3 onward is direct and keys of mains 0 to 2
        /// are not. For example, 299 (main 2, sub 99) returns false.
        /// </summary>
        public static Boolean IsDirectRowRangeMarkValue(this Key16 key)
        {
            if (key.Key < 300)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
