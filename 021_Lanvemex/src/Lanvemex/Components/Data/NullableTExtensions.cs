/*
 * Validity checks on nullable keys and numbers, where null always counts as invalid.
 */
using System;

namespace Lanvemex.Components.Data
{
    public static class NullableTExtensions
    {
        /// <summary>
        /// Only a key above 0 is valid, so the empty key is rejected.
        /// </summary>
        public static bool IsKeyValid(this Key16? key)
        {
            if (key.HasValue)
            { return key.Value.Key > 0; }
            return false;
        }

        public static bool IsValid(this UInt16? value, UInt16 invalidValue = 0)
        {
            // Any value other than invalidValue passes: with the default 0, a value of 5 is valid
            // and 0 is not.
            if (value.HasValue)
            { return (value.Value == invalidValue) == false; }
            return false;
        }

        /// <summary>
        /// As the UInt16 form: null and invalidValue count as invalid.
        /// </summary>
        public static bool IsValid(this int? value, int invalidValue = 0)
        {
            if (value.HasValue)
            { return (value.Value == invalidValue) == false; }
            return false;
        }
    }
}
