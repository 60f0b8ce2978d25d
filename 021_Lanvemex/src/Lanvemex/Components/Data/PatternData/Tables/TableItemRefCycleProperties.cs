/*
 * Names the cycle table item's properties with sequential values 0 to 14, not flags; Key through
 * SortIndex (0 to 8) match the carriage speed item's numbering.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a cycle table item.
    /// </summary>
    public enum TableItemRefCycleProperties
    {
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        ItemColor = 3,
        IsFavorite = 4,
        IsOverwritable = 5,
        IsInSetup = 6,
        IsUsedInSintralFunction = 7,
        SortIndex = 8,
        RSIndex = 9,
        CounterName = 10,
        ItemType = 11,
        MinValue = 12,
        MaxValue = 13,
        CycleBehavior = 14,
    }
}
