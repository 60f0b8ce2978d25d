namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Erweiterung des Key16 zum erzeugen eines Formulakeys.
    /// 
    public static class FormulaTableKeyExtension
    {
        ///
        /// Erzeugt aus einem Key16 einen <see cref="Key16"/> welcher das Keysegment FormulaKeys adressiert 
        /// 
        /// <param name="key">Der Key16 der erweitert wird</param>
        /// <param name="mainNumber">Eindeutige Haupt-Adresse des Keys im Bereich 0-9999</param>
        /// <returns>Key16 eines FormulaKeys</returns>
        /// <exception cref="MainKeyRangeException"><paramref name="mainNumber"/> - ArgumentOutOfRangeException</exception>
        ///
        public static Key16 CreateFormulaKey(this Key16 key, ushort mainNumber)
        {
            // This has the same 0 to 9999 range and the same message resource as the dimensioning
            // key.
            if (mainNumber > 9999)
            {
                throw new MainKeyRangeException(string.Format(WarningMessages.JacquardKeyMainRange, (ushort)9999));
            }
            // The main number is stored directly as Key with no sub part, so formula key N has Key
            // N.
            key.Key = mainNumber;
            return key;
        }
    }
}
