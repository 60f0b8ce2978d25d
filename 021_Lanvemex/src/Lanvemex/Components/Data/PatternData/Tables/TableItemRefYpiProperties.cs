/*
 * Names a Ypi row's properties; it matches the racking correction row enum except for its last
 * member, YpiIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefYpiProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    YpiIndex
  }
}
