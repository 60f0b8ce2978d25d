/*
 * Builds a measurement key by writing the given main number as the key's whole 16-bit value, with
 * no sub number, so main 12 yields key 12. The constant is the 0xFFFF ceiling for that number.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public static class MeasurementTableKeyExtension
    {
        private const UInt16 MIN_KEY_VALUE_MN = 0xFFFF;

        public static Key16 CreateMeasurementKey(this Key16 key, ushort mainNumber)
        {
            if (mainNumber > MIN_KEY_VALUE_MN)
            {
                throw new ArgumentOutOfRangeException(String.Format(
                    "Thowing Exception from CreateMeasurementKey: mainNumber = {0}, must be less than {1}",
                    MIN_KEY_VALUE_MN));
            }

            key.Key = mainNumber;

            return key;
        }
    }
}
