/*
 * Names a stitch density row's properties: rows and needles, their after-knit check values,
 * display fields, wish and real value.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefStitchDensityProperties
  {
    Key, IsUsed, IsUsedForSave,
    Rows, Needles, RowsAfterKnitForChecking, NeedlesAfterKnitForChecking, ItemColor, Description,
    Wish, RealValue
  }
}
