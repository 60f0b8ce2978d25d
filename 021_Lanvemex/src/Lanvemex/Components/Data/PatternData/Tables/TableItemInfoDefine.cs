namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The bits of <see cref="TableItemChangeInfo"/>, one per changed part of a table item; NOINFO_C means no change.
    /// </summary>
    internal static class TableItemInfoDefine
    {
        public const byte NOINFO_C = 0x00;
        public const byte COLOR_C = 0x01;
        public const byte DESCRIPTION_C = 0x02;
        public const byte FLAG_C = 0x04;
        public const byte VALUE_C = 0x08;
        public const byte USED_C = 0x10;
    }
}
