namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a carriage speed table item.
    /// </summary>
    public enum TableItemRefCarriageSpeedProperties
    {
        /// <summary>
        /// The members from Key to SortIndex appear in the same order in
        /// TableItemRefCycleProperties. The type-specific members follow from ItemType onwards.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        ItemColor = 3,
        IsFavorite = 4,
        IsOverwritable = 5,
        IsInSetup = 6,
        IsUsedInSintralFunction = 7,
        SortIndex = 8,
        ItemType = 9,
        MsecIndex = 10,
        // Raised by the carriage speed item when its type or index changes.
        IsDirectValue = 11,
    }
}
