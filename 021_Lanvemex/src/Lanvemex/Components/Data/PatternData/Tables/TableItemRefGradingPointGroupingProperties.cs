namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a grading point grouping table item.
    /// </summary>
    public enum TableItemRefGradingPointGroupingProperties
    {
        /// <summary>
        /// GradingPointKeys identifies the whole key collection of a grouping as one property.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        GradingPointKeys = 3,
        IsAbsolutePositionXFixedForMove = 4,
        IsAbsolutePositionYFixedForMove = 5,

        // Names the grading view uses beside the members above.
        Name = 7,
        PositionInfoInTableItemGradingPointGroup = 8
    }
}
