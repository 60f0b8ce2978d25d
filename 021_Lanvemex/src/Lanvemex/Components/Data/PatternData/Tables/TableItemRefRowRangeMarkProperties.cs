/*
 * Names a row range mark row's properties, including its type and whether it may be empty.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefRowRangeMarkProperties
  {
    Key, IsUsed, IsUsedForSave,
    ItemColor, Description, ItemType, IsEmptyItemPossible
  }
}
