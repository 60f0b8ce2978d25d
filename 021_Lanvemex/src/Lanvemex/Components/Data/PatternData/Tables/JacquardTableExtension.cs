using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Hilfsklasse zur Extension des TableJacquard
    /// 
    public static class JacquardTableExtension
    {
        // max MainKey 9999
        private const ushort maxMainKey = 10000;

        // max Sub per Main Key = 99
        private const ushort maxSubKey = 99;

        ///
        /// Berechnet die möglichen Haupteinträge der Tabelle
        /// 
        /// <returns>die möglichen Haupteinträge</returns>
        ///
        public static ushort GetNumberOfMainKeys(this ITableJacquard tableJacquard)
        {
            // The value 10000 is used both as the count of main keys and as the multiplier in the
            // key layout.
            return maxMainKey;
        }

        ///
        /// Berechnet die möglichen Subeinträge der Tabelle
        /// 
        /// <returns>die möglichen Subeinträge</returns>
        ///
        public static ushort GetNumberOfSubKeys(this ITableJacquard tableJacquard)
        {
            return maxSubKey;
        }

        ///
        /// Liefert das erste nicht in der Tabelle verwendete JacquardKey
        /// 
        /// <param name="tableJacquard">TableJacquard</param>
        /// <returns>freies Jacquardkey16</returns>
        ///
        public static Key16 GetNextFreeMainKey(this ITableJacquard tableJacquard)
        {
            var newJacquardKey = Key16.Empty;

            if (tableJacquard != null)
            {
                // Main numbers are probed with sub number 0. The first unused one is returned,
                // otherwise KeyZero.
                for (ushort mainNumber = 0; mainNumber <= ushort.MaxValue / maxMainKey; mainNumber++)
                {
                    newJacquardKey = newJacquardKey.CreateJacquardKey(mainNumber, 0);
                    if (tableJacquard.ContainsKey(newJacquardKey))
                    {
                        continue;
                    }

                    return newJacquardKey;
                }
            }
            return Key16.Empty;
        }

        ///
        /// Liefert das erste nicht in der Tabelle verwendete Jacquardkeysegment für einen MainKey 
        /// 
        /// <param name="tableJacquard">TableJacquard</param>
        /// <param name="mainKey">MainKey in den freie Keysegmente gefunden werden sollen</param>
        /// <returns>freies Jacquardkey16</returns>
        ///
        public static Key16 GetNextFreeSubKey(this ITableJacquard tableJacquard, Key16 mainKey)
        {
            Key16 newJacquardKey = Key16.Empty;
            // The main number is recovered as Key / 10000, the same split as
            // GetJacquardMainAndSubNumber.
            ushort mainNumber = (ushort)(mainKey.Key / maxMainKey);

            if (tableJacquard != null)
            {
                // Sub numbers 0 to 99 are probed in order. If all are used, KeyZero is returned.
                for (ushort subNumber = 0; subNumber <= maxSubKey; subNumber++)
                {
                    newJacquardKey = newJacquardKey.CreateJacquardKey(mainNumber, subNumber);
                    if (tableJacquard.ContainsKey(newJacquardKey))
                    {
                        continue;
                    }

                    return newJacquardKey;
                }
            }
            return Key16.Empty;
        }
    }
}
