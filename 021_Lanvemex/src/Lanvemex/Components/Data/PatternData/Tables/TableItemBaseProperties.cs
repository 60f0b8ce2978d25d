/*
 * Bit flags naming table item properties; each member is its own power of two, so several combine
 * with OR.
 */
using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a table item.
    /// </summary>
    [Flags]
    public enum TableItemBaseProperties
    {
        /// <summary>
        /// HasFlag(Empty) is always true, so test for none with equality.
        /// </summary>
        Empty = 0,
        Key = 1,
        ItemColor = 2,
        Description = 4,
        IsUsed = 8,
        IsFavorite = 16,
        IsOverwritable = 32,
        IsAutomatic = 64,
        IsSintral = 128,
        Blocked = 256,
        NotEditable = 512,
        NotDeletable = 1024,
        Custom = 2048,
    }
}
