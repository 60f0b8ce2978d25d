using System;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of an order table item.
    /// </summary>
    [Flags]
    public enum TableItemOrderProperties
    {
        /// <summary>
        /// [Flags]: each member is its own bit, so combinations such as Name | RegionKey = 12 stay
        /// unique. A new member must take 16.
        /// </summary>
        Empty = 0,
        Factor = 1,
        MasterSetupRegionKey = 2,
        Name = 4,
        RegionKey = 8,
        // The order's type, whose changes the order table's undo replay names and passes over.
        Type = 16,
    }
}
