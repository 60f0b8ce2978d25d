/*
 * Sequential, non-flag names of the formula item's properties; Description 3 and ItemColor 4
 * reverse the fabric piece item's order, so values don't carry across.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
    /// <summary>
    /// Properties of a formula table item.
    /// </summary>
    public enum TableItemRefFormulaProperties
    {
        Key = 0,
        IsUsed = 1,
        IsUsedForSave = 2,
        Description = 3,
        ItemColor = 4,
        ShapeTypeControlId = 5,
        Index = 6,
        IsPrintOut = 7,
        FormulaExpression = 8,
        UserFormatFormulaExpression = 9,
        UsedMeasurementOrFormula = 10,
    }
}
