/*
 * Names a reclaiming row's properties; it matches the racking correction row enum except for its
 * last member, PnpIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefReclaimingProperties
  {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    PnpIndex
  }
}
