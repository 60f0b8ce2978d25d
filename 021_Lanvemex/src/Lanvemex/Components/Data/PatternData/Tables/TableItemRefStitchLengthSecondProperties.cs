/*
 * Names a second stitch length row's properties; it matches the racking correction row enum except
 * for its last member, NpsIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefStitchLengthSecondProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    NpsIndex
  }
}
