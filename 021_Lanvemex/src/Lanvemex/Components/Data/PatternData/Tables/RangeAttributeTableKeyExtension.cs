/*
 * Packs range attribute keys four per main number, as main × 4 + sub with sub 0 to 3, and unpacks
 * them by division and remainder by 4. IsDirectRangeAttributeValue classes every key from 499 up
 * as a direct value.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class RangeAttributeTableKeyExtension
    {
        private const UInt16 MAX_ATTRIBUTE_MAIN_NUMBER = 125;
        private const UInt16 MIN_KEY_VALUE_ATTRIBUTE_MAXIMUM = 499;

        public static Key16 CreateRangeAttributeKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            if (mainNumber > MAX_ATTRIBUTE_MAIN_NUMBER)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: mainNumber = {0}, must be less than {1}",
                    TableKind.RangeAttribute, MAX_ATTRIBUTE_MAIN_NUMBER));
            }

            if (subNumber > 3)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: subNumber = {0}, must be less than {1}",
                    subNumber, (UInt16)3));
            }

            // Example: main 10 with sub 2 gives 42. The largest key, main 125 with sub 3, gives
            // 503.
            key.Key = (UInt16)((mainNumber * 4) + subNumber);

            return key;
        }

        /// <summary>
        /// Always returns true and never validates; 42 gives main 10, sub 2.
        /// </summary>
        public static Boolean GetRangeAttributeMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            subNumber = (UInt16)(key.Key % 4);
            mainNumber = (UInt16)(key.Key / 4);

            return true;
        }

        public static ushort GetRangeAttributeMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetRangeAttributeMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }

        /// <summary>
        /// The boundary 499 decodes to main 124, sub 3, so that key counts as direct, while 498
        /// (main 124, sub 2) does not.
        /// </summary>
        public static Boolean IsDirectRangeAttributeValue(this Key16 key)
        {
            if (key.Key < MIN_KEY_VALUE_ATTRIBUTE_MAXIMUM)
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
