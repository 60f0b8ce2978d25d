namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Erweiterung des Key16 zum erzeugen eines Jacquardkey
    /// 
    public static class JacquardTableKeyExtension
    {
        // max MainKey 9999
        private const ushort maxMainKey = 10000;

        // max Sub per Main Key = 99
        private const ushort maxSubKey = 99;

        ///
        /// Erzeugt aus einem Key16 einen <see cref="Key16"/> welcher das Keysegment JacquardKeys adressiert 
        /// 
        /// <param name="key">Der Key16 der erweitert wird</param>
        /// <param name="mainNumber">Haupt-JACQUARD-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-JACQUARD-Key (Keysegmente)</param>
        /// <returns>Key16 eines Jacquardkeys</returns>
        /// <exception cref="MainKeyRangeException"><paramref name="mainNumber"/> - ArgumentOutOfRangeException</exception>
        /// <exception cref="KeyUnterScanBreitException"><paramref name="subNumber"/> - ArgumentOutOfRangeException</exception>
        ///
        public static Key16 CreateJacquardKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // The range check only allows main numbers whose key still fits into a ushort.
            if (mainNumber > ushort.MaxValue / maxMainKey)
            {
                throw new MainKeyRangeException(string.Format(WarningMessages.JacquardKeyMainRange, ushort.MaxValue / maxMainKey));
            }

            if (subNumber > maxSubKey)
            {
                throw new KeyUnterScanBreitException(string.Format(WarningMessages.JacquardKeyUnderScan, maxSubKey));
            }

            // The key is main*10000 + sub, cast to ushort, so main 0 with sub 5 gives Key 5.
            key.Key = (ushort)((mainNumber * maxMainKey) + subNumber);

            return key;
        }

        ///
        /// Erweitert das Key16-Objekt um diese Funktion zum Laden der MainNumber und/oder SubNumber
        /// 
        /// <returns>false - keine Zahlen</returns>
        /// <param name="key">Jacquardkey16</param>
        /// <param name="mainNumber">Haupt-JACQUARD-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-JACQUARD-Key (Keysegmente)</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static bool GetJacquardMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            // These first two assignments are overwritten by the split below and have no effect on
            // the result.
            subNumber = 0;
            mainNumber = (byte)key.Key;
            // Key 5 splits into main 0 and sub 5.
            subNumber = (ushort)(key.Key % maxMainKey);
            mainNumber = (ushort)(key.Key / maxMainKey);

            // The result is always true. The bool return only exists for the signature.
            return true;
        }

        ///
        /// Erweitert das Key16-Objekt um diese Funktion zum Laden der MainNumber keyJacquard
        /// 
        /// <returns>mainNumber</returns>
        /// <param name="key">Jacquardkey16</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static ushort GetJacquardMainNumber(this Key16 key)
        {
            // retval is not used because the split always succeeds.
            ushort subNumber = 0, mainNumber = 0;
            bool retval = key.GetJacquardMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }
    }
}
