/*
 * Names a range attribute row's properties: key and use flags, display fields, target rows, color,
 * fill, range type and z-order.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefRangeAttributeProperties
  {
    Key, IsUsed, IsUsedForSave,
    ItemColor, Description,
    TargetRowKind, FirstSpecificRow, LastSpecificRow, SpecificRows, ColorKey, FillElement, KnittingRangeTypeKey, ZIndex
  }
}
