namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a dimensioning table item.
    /// </summary>
    public enum TableItemRefDimensioningProperties
    {
        /// <summary>
        /// MeasurementKey and FormulaKey are separate identifiers.
        /// </summary>
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        FabricPieceKey = 3,
        IsHorizontal = 4,
        MeasurementKey = 5,
        FormulaKey = 6,
        ShapeTypeControlId = 7,
    }
}
