using System;
using System.Linq;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Hilfsklasse zur Extension des TableYarnToColorAssignment
    /// 
    public static class YarnTableToColorAssignmentExtension
    {
        // max Sub per Main Key = 63
        private const ushort maxSubKey = 63;

        ///
        /// Die Methode erstellt einen neuen YarnToColorAssignment <see cref="Key16"/>.
        /// 
        /// <returns>Logischesan.KeyManager.Datastructure.Key16</returns>
        /// <param name="key">YarnToColorAssignmentkey16</param>
        /// <param name="mainNumber">Haupt-ORDER-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-YarToColorAssignment-Key (Keysegmente)</param>
        /// <exception cref="MainKeyRangeException">max mainNumber = 499</exception>
        /// <exception cref="KeyUnterScanBreitException">max subNumber = 63</exception>
        ///
        public static Key16 CreateYarnTableToColorAssignmentKey(this Key16 key, ushort mainNumber, ushort subNumber = 0)
        {
            // This forwards to CreateYarnToColorAssignmentKey, so it has the same ranges: main 0
            // to 499 and sub 0 to 63.
            return key.CreateYarnToColorAssignmentKey(mainNumber, subNumber);
        }

        ///
        /// Die Methode Gibt einen <see cref="Key16"/> mit Haupt-Garnzuordnungsnummer und/oder Keysegment-Garnzuordnungsnummer zurück
        /// 
        /// <returns>false - keine Zahlen</returns>
        /// <param name="key">YarToColorAssignmentkey16</param>
        /// <param name="mainNumber">Haupt-YarToColorAssignment-Key (ganze Keys)</param>
        /// <param name="subNumber">Sub-YarToColorAssignment-Key (Keysegmente)</param>
        /// <seealso cref="Logischesan.KeyManager.Datastructure.Key16"/>
        ///
        public static bool GetYarnTableToColorAssignmenKeyMainAndSubNumber(this Key16 key, out ushort mainNumber, out ushort subNumber)
        {
            // This is the inverse of the create method and likewise always returns true.
            return key.GetYarnToColorAssignmentMainAndSubNumber(out mainNumber, out subNumber);
        }

        ///
        /// Liefert das erste nicht in der Tabelle verwendete YarnToColorAssignmentkeysegment für einen MainKey 
        /// 
        /// <param name="tableYarnToColorAssignment">TableYarnToColorAssignment</param>
        /// <param name="mainKey">MainKey in den freie Keysegmente gefunden werden sollen</param>
        /// <returns>freies YarnToColorAssignmentkey16</returns>
        ///
        public static Key16 GetNextFreeSubKey(this ITableYarnToColorAssignment tableYarnToColorAssignment, Key16 mainKey)
        {
            Key16 newYarnToColorAssignmentKey = Key16.Empty;
            // The main number is taken with the same divisor of 500 used when the key is built, so
            // the sub keys probed belong to the same main key.
            ushort mainNumber = mainKey.GetYarnToColorAssignmentMainNumber();

            if (tableYarnToColorAssignment != null)
            {
                // Sub numbers 0 to 63 are probed, matching the 64 sub slots that the key builder
                // allows.
                for (ushort subNumber = 0; subNumber <= maxSubKey; subNumber++)
                {
                    newYarnToColorAssignmentKey = newYarnToColorAssignmentKey.CreateYarnToColorAssignmentKey(mainNumber, subNumber);

                    if (tableYarnToColorAssignment.ContainsKey(newYarnToColorAssignmentKey))
                    {
                        continue;
                    }
                    return newYarnToColorAssignmentKey;
                }
            }
            // KeyZero is returned for a null table or when all 64 sub keys are in use.
            return Key16.Empty;
        }
    }
}
