/*
 * Encodes shape line keys as main × 100 + sub and decodes them by division and remainder by 100.
 * IncrementShapeLineMainKey chains decoding and encoding to step to the next main number while
 * keeping the sub.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ShapeLineTableKeyExtension
    {
        /// <summary>
        /// 654 × 100 + 99 = 65499, so the largest accepted key still fits in 16 bits.
        /// </summary>
        private const UInt16 MAX_SHAPELINE_MAIN_NUMBER = 654;
        private const UInt16 MAX_SHAPELINE_SUB_MAXIMUM = 99;

        public static Key16 CreateShapeLineKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            if (mainNumber > MAX_SHAPELINE_MAIN_NUMBER)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: mainNumber = {0}, must be less than {1}",
                    TableKind.RowRangeMark, MAX_SHAPELINE_MAIN_NUMBER));
            }

            if (subNumber > MAX_SHAPELINE_SUB_MAXIMUM)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateKnittingRangeKey: subNumber = {0}, must be less than {1}",
                    subNumber, MAX_SHAPELINE_SUB_MAXIMUM));
            }

            key.Key = (UInt16)((mainNumber * 100) + subNumber);

            return key;
        }

        /// <summary>
        /// Always returns true without validating; 1207 gives main 12, sub 7.
        /// </summary>
        public static Boolean GetShapeLineMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            subNumber = (UInt16)(key.Key % 100);
            mainNumber = (UInt16)(key.Key / 100);

            return true;
        }

        public static ushort GetShapeLineMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetShapeLineMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }

        /// <summary>
        /// Decodes the key, adds 1 to the main number, keeps the sub and re-encodes through
        /// CreateShapeLineKey, so that method's range checks apply. Key 1207 becomes 1307, while a
        /// key with main 654 throws ArgumentOutOfRangeException.
        /// </summary>
        public static Key16 IncrementShapeLineMainKey(this Key16 key)
        {
            ushort mainNumber  = 0;
            ushort subNumber = 0;
            key.GetShapeLineMainAndSubNumber(out mainNumber, out subNumber);
            mainNumber += 1;
            return key.CreateShapeLineKey(mainNumber, subNumber);
        }
    }
}
