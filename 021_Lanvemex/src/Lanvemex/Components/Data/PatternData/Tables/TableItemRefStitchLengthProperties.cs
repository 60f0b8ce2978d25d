/*
 * Names a stitch length row's properties; it matches the racking correction row enum except for
 * its last member, NpIndex.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefStitchLengthProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, IsFavorite, IsOverwritable, IsInSetup, IsUsedInSintralFunction, SortIndex, ItemType,
    NpIndex
  }
}
