/*
 * Names an auxiliary take-down row's properties; it matches the racking correction row enum except
 * for its last member, WPFIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefTakeDownAuxiliaryProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    WPFIndex
  }
}
