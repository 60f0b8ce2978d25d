/*
 * Names a racking correction row's properties; its first ten members match the reclaiming, stitch
 * length, take-down and Ypi row enums.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefRackingCorrectionProperties
  {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    VciIndex,
  }
}
