namespace Lanvemex.Components.Data.PatternData.Tables
{
    ///
    /// Erweiterung des Key16 zum erzeugen eines Dimensioningkeys.
    /// 
    public static class DimensioningTableKeyExtension
    {
        ///
        /// Erzeugt aus einem Key16 einen <see cref="Key16"/> welcher das Keysegment DimensioningKeys adressiert 
        /// 
        /// <param name="key">Der Key16 der erweitert wird</param>
        /// <param name="mainNumber">Eindeutige Haupt-Adresse des Keys im Bereich 0-9999</param>
        /// <returns>Key16 eines DimensioningKeys</returns>
        /// <exception cref="MainKeyRangeException"><paramref name="mainNumber"/> - ArgumentOutOfRangeException</exception>
        ///
        public static Key16 CreateDimensioningKey(this Key16 key, ushort mainNumber)
        {
            // Valid main numbers are 0 to 9999. The limit in the message is passed as 9999.
            if (mainNumber > 9999)
            {
                throw new MainKeyRangeException(string.Format(WarningMessages.JacquardKeyMainRange, (ushort)9999));
            }
            // Key16 is used as a value that is modified and then returned. Callers must use the
            // return value rather than expect their own key to change.
            key.Key = mainNumber;
            return key;
        }
    }
}
