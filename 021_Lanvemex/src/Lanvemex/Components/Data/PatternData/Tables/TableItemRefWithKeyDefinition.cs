namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// The stored versions of a table item with a key (the shape mark item's schema entry,
    /// <c>TableItemRefWithKey</c>): none written, and the first, stored as 4 (the version whose
    /// layout Save writes and Load reads back in full).
    /// </summary>
    internal static class TableItemRefWithKeyDefinition
    {
        public const int VersionNone = 0;

        public const int VersionOne = 4;
    }
}
