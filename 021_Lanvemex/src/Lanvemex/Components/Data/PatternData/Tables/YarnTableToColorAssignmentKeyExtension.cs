namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Erzeugt aus arbiträrem <see cref="Key16"/> einen <see cref="Key16"/> welcher 
    /// das Keysegment YarnToColorAssignmentKeys adressiert bzw. gewinnt.
    /// 
    public static class YarnTableToColorAssignmentKeyExtension
    {
        ///
        /// Erzeugt aus arbiträrem <see cref="Key16"/> einen <see cref="Key16"/> welcher 
        /// das Keysegment YarnToColorAssignmentKeys adressiert.
        /// 
        /// <returns>Logischesan.KeyManager.Datastructure.Key16</returns>
        /// <param name="key">YarToColorAssignmentkey16</param>
        /// <param name="mainNumber">Haupt-YarToColorAssignment-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-YarToColorAssignment-Key (Keysegmente)</param>
        /// <exception cref="MainKeyRangeException">max mainNumber = 499</exception>
        /// <exception cref="KeyUnterScanBreitException">max subNumber = 63</exception>
        ///
        public static Key16 CreateYarnToColorAssignmentKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // maximale Bereichsindizes
            ushort maxMainKey = 500;
            // The limits are counts, so the valid indices are main 0 to 499 and sub 0 to 63.
            ushort maxSubKey = 64;

            if (mainNumber > maxMainKey - 1)
            {
                throw new MainKeyRangeException(string.Format(WarningMessages.YarnTableToColorAssignmentMainRange, maxMainKey - 1));
            }

            if (subNumber > maxSubKey - 1)
            {
                throw new KeyUnterScanBreitException(string.Format(WarningMessages.YarnTableToColorAssignmentUnderScan, maxSubKey - 1));
            }
            // The key is main*500 + sub. For example, main 2 and sub 7 give Key 1007.
            key.Key = (ushort)((mainNumber * maxMainKey) + subNumber);
            return key;
        }

        ///
        /// Gewinnt Haupt-YarToColorAssignment-Key (ganze Keys) und/oder Sub-YarToColorAssignment-Key (Keysegmente) aus einem <see cref="Key16"/>.
        /// 
        /// <returns>false - keine Zahlen</returns>
        /// <param name="key">YarToColorAssignmentkey16</param>
        /// <param name="mainNumber">Haupt-YarToColorAssignment-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-YarToColorAssignment-Key (Keysegmente)</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static bool GetYarnToColorAssignmentMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            // The divisor must stay 500 to match CreateYarnToColorAssignmentKey. Key 1007 splits
            // into main 2 and sub 7.
            ushort maxMainKey = 500;
            subNumber = (ushort)(key.Key % maxMainKey);
            mainNumber = (ushort)(key.Key / maxMainKey);
            return true;
        }

        ///
        /// Gewinnt Haupt-YarToColorAssignment-Key (ganze Keys) aus einem <see cref="Key16"/>.
        /// 
        /// <returns>mainNumber</returns>
        /// <param name="key">YarToColorAssignmentkey16</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static ushort GetYarnToColorAssignmentMainNumber(this Key16 key)
        {
            ushort subNumber, mainNumber;
            // retval is ignored because the split always returns true.
            bool retval = key.GetYarnToColorAssignmentMainAndSubNumber(out mainNumber, out subNumber);
            return mainNumber;
        }
    }
}
