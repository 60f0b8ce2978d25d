namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a grading point table item.
    /// </summary>
    public enum TableItemRefGradingPointProperties
    {
        /// <summary>
        /// FabricPieceKey is 5 here but 3 in TableItemRefDimensioningProperties; the numbers are
        /// specific to each enum.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        ShapeTypeControlId = 3,
        IsOnSymmetryAxis = 4,
        FabricPieceKey = 5,
        IsOrigin = 6,
    }
}
