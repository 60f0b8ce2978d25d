/*
 * Encodes global Sintral function call keys as main × 100 + sub and decodes them by division and
 * remainder by 100. Creation checks main ≤ 100 and sub ≤ 99, and the largest key, 100 × 100 + 99 =
 * 10099, fits in 16 bits.
 */
using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class GlobalSintralFunctionCallTableKeyExtension
    {
        private const UInt16 MAX_MAIN_NUMBER = 100;
        private const UInt16 MAX_SUB_NUMBER = 99;

        public static Key16 CreateGlobalSintralFunctionCallKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            if (mainNumber > MAX_MAIN_NUMBER)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateGlobalSintralFunctionCallKey: mainNumber = {0}, must be less than {1}",
                    TableKind.GlobalSintralFunctionCall, MAX_MAIN_NUMBER));
            }

            if (subNumber > MAX_SUB_NUMBER)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateGlobalSintralFunctionCallKey: subNumber = {0}, must be less than {1}",
                    subNumber, MAX_SUB_NUMBER));
            }
            // Example: main 12 with sub 7 gives 1207.
            key.Key = (UInt16)((mainNumber * 100) + subNumber);

            return key;
        }

        /// <summary>
        /// Never validates and always returns true. Key 1207 decodes to main 12, sub 7, and any
        /// 16-bit value splits the same way: 65535 gives main 655, sub 35.
        /// </summary>
        public static Boolean GetGlobalSintralFunctionCallMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            subNumber = (UInt16)(key.Key % 100);
            mainNumber = (UInt16)(key.Key / 100);

            return true;
        }

        public static ushort GetGlobalSintralFunctionCallMainNumber(this Key16 key)
        {
            ushort mainNumber = 0;
            ushort subNumber = 0;
            key.GetGlobalSintralFunctionCallMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }

    }
}
