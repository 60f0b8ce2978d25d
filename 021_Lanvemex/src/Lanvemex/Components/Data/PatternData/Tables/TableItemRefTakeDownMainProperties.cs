/*
 * Names a main take-down row's properties; it matches the racking correction row enum except for
 * its last member, WMFIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefTakeDownMainProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    WMFIndex
  }
}
