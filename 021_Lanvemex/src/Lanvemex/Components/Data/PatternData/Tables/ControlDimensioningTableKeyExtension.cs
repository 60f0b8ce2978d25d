/*
 * Builds a control dimensioning key by writing the given main number as the key's whole 16-bit
 * value, with no sub number, so main 12 yields key 12.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class ControlDimensioningTableKeyExtension
    {
        public static Key16 CreateControlDimensioningKey(this Key16 key, ushort mainNumber)
        {
            if (mainNumber > 0xFFFF)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateControlDimensioningKey: mainNumber = {0}, must be less than {1}",
                    (UInt16)0xFFFF));
            }

            key.Key = mainNumber;

            return key;
        }
    }
}
