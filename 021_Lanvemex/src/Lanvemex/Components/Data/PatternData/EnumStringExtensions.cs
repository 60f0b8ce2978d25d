using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Text form of enumeration values in reports.
    /// </summary>
    public static class EnumStringExtensions
    {
        /// <summary>
        /// The member's name, as a string tag would give it.
        /// </summary>
        public static string ToEnumString(this Enum value)
        {
            return value.ToString();
        }
    }
}
