using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    ///  Hilfsklasse zur Extension des TableOrder
    /// 
    public static class OrderTableExtension
    {
        // max MainKey 99
        private const ushort maxMainKey = 100;

        // max Sub per Main Key = 99
        private const ushort maxSubKey = 99;

        ///
        /// Berechnet die möglichen Haupteinträge der Tabelle
        /// 
        /// <returns>die möglichen Haupteinträge</returns>
        ///
        public static ushort GetNumberOfMainKeys(this ITableOrder tableOrder)
        {
            // 100 is returned here, while CreateOrderKey accepts main numbers only up to 99.
            return maxMainKey;
        }

        ///
        /// Berechnet die möglichen Subeinträge der Tabelle
        /// 
        /// <returns>die möglichen Subeinträge</returns>
        ///
        public static ushort GetNumberOfSubKeys(this ITableOrder tableOrder)
        {
            return maxSubKey;
        }

        ///
        /// Liefert das erste nicht in der Tabelle verwendete Orderkeysegment für einen MainKey 
        /// 
        /// <param name="tableorder">TableOrder</param>
        /// <param name="mainKey">MainKey in den freie Keysegmente gefunden werden sollen</param>
        /// <returns>freies Orderkey16 oder KeyZero</returns>
        ///
        public static Key16 GetNextFreeSubKey(this ITableOrder tableorder, Key16 mainKey)
        {
            Key16 newOrderKey = Key16.Empty;
            // The main number is recovered as Key / 100. For example, Key 1203 gives main number
            // 12.
            ushort mainNumber = (ushort)(mainKey.Key / maxMainKey);

            if (tableorder != null)
            {
                // Sub numbers 0 to 99 are probed in order, and the first one not in the table is
                // returned. If all are in use, KeyZero is returned.
                for (ushort subNumber = 0; subNumber <= maxSubKey; subNumber++)
                {
                    newOrderKey = newOrderKey.CreateOrderKey(mainNumber, subNumber);
                    if (tableorder.ContainsKey(newOrderKey))
                    {
                        continue;
                    }

                    return newOrderKey;
                }
            }
            // KeyZero is returned both for a null table and for a fully used main key, so the
            // result alone does not tell the two apart.
            return Key16.Empty;
        }

        ///
        /// Liefert den ersten nicht in der Tabelle verwendete Orderkeysegment
        /// 
        /// <param name="tableorder">TableOrder</param>
        /// <returns>freies Orderkey16 oder KeyZero</returns>
        ///
        public static Key16 GetNextFreeMainKey(this ITableOrder tableorder)
        {
            Key16 newOrderKey = Key16.Empty;

            if (tableorder != null)
            {
                // Main keys are probed with sub number 0. A main key counts as taken as soon as
                // its sub 0 entry exists.
                for (ushort mainNumber = 0; mainNumber <= maxMainKey; mainNumber++)
                {
                    newOrderKey = newOrderKey.CreateOrderKey(mainNumber, 0);

                    if (tableorder.ContainsKey(newOrderKey))
                    {
                        continue;
                    }

                    return newOrderKey;
                }
            }
            return Key16.Empty;
        }
    }
}
