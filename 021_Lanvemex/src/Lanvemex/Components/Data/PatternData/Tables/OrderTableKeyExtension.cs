namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    ///  Erstellt und Gibt eine einzelnen Key aus einer Orderkey16 Zahl zurück
    /// 
    public static class OrderTableKeyExtension
    {
        // max MainKey 99
        private const ushort maxMainKey = 100;

        // max Sub per Main Key = 99
        private const ushort maxSubKey = 99;

        ///
        /// Erweitert das Key16-Objekt um diese Funktionalität zum Erstellen eines Orderkeys
        /// 
        /// <returns>Logischesan.KeyManager.Datastructure.Key16</returns>
        /// <param name="mainNumber">Haupt-ORDER-Key (ganze Keys) </param>
        /// <param name="subNumber">Sub-ORDER-Key (Keysegmente)</param>
        /// <exception cref="MainKeyRangeException">max mainNumber = 99</exception>
        /// <exception cref="KeyUnterScanBreitException">max subNumber = 99</exception>
        ///
        public static Key16 CreateOrderKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // Main numbers are limited to 0 to 99, which keeps the highest key at 99*100+99 =
            // 9999.
            if (mainNumber > maxMainKey - 1)
            {
                throw new MainKeyRangeException(string.Format(WarningMessages.OrderKeyMainRange, maxMainKey - 1));
            }

            if (subNumber > maxSubKey)
            {
                throw new KeyUnterScanBreitException(string.Format(WarningMessages.OrderKeyUnderScan, maxSubKey));
            }

            // The key is main*100 + sub. For example, main 12 and sub 3 give Key 1203.
            key.Key = (ushort)((mainNumber * maxMainKey) + subNumber);

            return key;
        }

        ///
        /// Erweitert das Key16-Objekt um diese Funktion zum Laden der MainNumber und/oder SubNumber
        /// 
        /// <param name="key">Orderkey16</param>
        /// <param name="mainNumber">Haupt-ORDER-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-ORDER-Key (Keysegmente)</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static void GetOrderMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            // Splitting is the inverse of CreateOrderKey. Key 1203 gives main 12 and sub 3.
            subNumber = (ushort)(key.Key % maxMainKey);
            mainNumber = (ushort)(key.Key / maxMainKey);
        }

        ///
        /// Erweitert das Key16-Objekt um diese Funktion zum Laden der MainNumber keyOrder 
        /// 
        /// <returns>mainNumber</returns>
        /// <param name="key">Orderkey16</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static ushort GetOrderMainNumber(this Key16 key)
        {
            ushort tmpSubNumber, mainNumber;

            key.GetOrderMainAndSubNumber(out mainNumber, out tmpSubNumber);

            return mainNumber;
        }
    }
}
