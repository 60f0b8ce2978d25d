/*
 * Names a measurement row's properties: key and use flags, then the five
 * TableItemRefMeasurementOrFormulaBaseProperties members in their order, then
 * DifferenceToNextSizeInCm.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefMeasurementProperties
  {
    Key, IsUsed, IsUsedForSave,
    Description, ItemColor, ShapeTypeControlId, Index, IsPrintOut,
    DifferenceToNextSizeInCm
  }
}
