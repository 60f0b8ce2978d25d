namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The defaults and old key bounds that the Ypi table item (TableItemRefYpi) reads: a new main
    /// node's engaging width starts at 0, as
    /// the second stitch length item's value does, and an old key is split as that item (A's TableItemRefStitchLengthSecond)
    /// splits its own (no shift, keys up to 0xF000, the empty key's value 0 as the special start
    /// and offset), with the group size of 8 that the split's comment names.
    /// </summary>
    internal static class GlobalConstants
    {
        public const short DefaultEngagingWidthValue = 0;
        public const ushort LegacyYpiNoneIndex = 0;
        public const ushort LegacyYpiDefaultIndex = 0;
        public const ushort LegacyYpiDefaultSubIndex = 0;
        public const ushort LegacyYpiKeyMaximum = 0xF000;
        public const ushort LegacyYpiKeyShiftLimit = 0;
        public const ushort LegacyYpiKeyShift = 0;
        public const ushort LegacyYpiSpecialKeyStart = 0;
        public const ushort LegacyYpiSpecialSubIndex = 0;
        public const ushort LegacyYpiSpecialKeyOffset = 0;
        public const ushort LegacyYpiGroupSize = 8;

        // The DXF import's (AAMA) record reading: a record's tag and value
        // are split at a colon, the space padding of a DXF line is trimmed, and the layer token
        // of the grading points reads as layer 1000.
        public const string AAMA_VALUE_DELIMITER = ":";
        public const char AAMA_VALUE_SUB_DELIMITER = ' ';
        public const string AAMA_SIZE_DEFAULT = "GRADE";
    }
}
