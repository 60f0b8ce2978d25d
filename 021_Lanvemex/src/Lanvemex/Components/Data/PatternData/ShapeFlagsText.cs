using System;

namespace Lanvemex.Components.Data.PatternData
{
    /// <summary>
    /// Shape flags written as text and read back (the state's default needle data writes its shape
    /// flags with the one and reads them with the other): the flags' names, or a number.
    /// </summary>
    internal static class StorageWriteHelper
    {
        public static string FormatShapeFlags(ShapeFlags flags)
        {
            return flags.ToString();
        }
    }

    internal static class StorageReadHelper
    {
        public static bool TryParseShapeFlags(string text, out ShapeFlags flags)
        {
            return Enum.TryParse(text, out flags);
        }
    }

    /// <summary>
    /// The tags under which the state's import reports a value it can't take: each tag is its
    /// name.
    /// </summary>
    internal static class StorageImportValuesString
    {
        public const string TypeDoesntMatch = "TypeDoesntMatch";
    }
}
