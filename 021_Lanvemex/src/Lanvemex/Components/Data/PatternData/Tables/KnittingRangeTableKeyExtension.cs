/*
 * Encodes knitting range keys as main × 100 + sub and splits them back by division and remainder
 * by 100. Creation rejects encoded values above 65535 and subs above 99, while decoding accepts
 * any key value.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class KnittingRangeTableKeyExtension
    {
        /// <summary>
        /// Upper limit for the encoded value main × 100 + sub.
        /// </summary>
        private const UInt16 MIN_KEY_VALUE_MN = 0xFFFF;
        private const UInt16 MAX_SUB_MAXIMUM = 99;

        /// <summary>
        /// Encodes the key as main * 100 + sub, with sub from 0 to 99. For example, main 12 with
        /// sub 7 gives 1207. A key that would not fit in 16 bits is rejected.
        /// </summary>
        public static Key16 CreateKnittingRangeKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // The sum is computed in int, so it is compared before any 16-bit truncation. Example:
            // main 655 with sub 35 gives 65535 and passes, but main 655 with sub 36 gives 65536
            // and throws. This check runs first, so a large main with a sub over 99 fails here.
            if ((mainNumber * 100) + subNumber > MIN_KEY_VALUE_MN)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: mainNumber = {0}, must be less than {1}",
                    mainNumber, MIN_KEY_VALUE_MN));
            }

            if (subNumber > MAX_SUB_MAXIMUM)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: subNumber = {0}, must be less than {1}",
                    subNumber, MAX_SUB_MAXIMUM));
            }

            key.Key = (UInt16)((mainNumber * 100) + subNumber);

            return key;
        }

        /// <summary>
        /// Always returns true without validating; 1207 gives main 12, sub 7.
        /// </summary>
        public static Boolean GetKnittingRangeTypeMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            subNumber = (UInt16)(key.Key % 100);
            mainNumber = (UInt16)(key.Key / 100);

            return true;
        }

        public static ushort GetKnittingRangeTypeMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetKnittingRangeTypeMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }
    }
}
