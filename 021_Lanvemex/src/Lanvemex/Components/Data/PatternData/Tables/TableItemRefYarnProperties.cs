/*
 * Names a yarn row's properties: number, quality and its unit, threads, image, vendor, label,
 * weight and its unit, alias and comment.
 */
namespace Lanvemex.Components.Data.PatternData.Tables {
  public enum TableItemRefYarnProperties {
    Key, IsUsed, IsUsedForSave,
    ItemColor, Description, YarnNumber, QualityUnit, Quality, ThreadsInYarn, ImageKey, Vendor, YarnLabel, Weight, WeightUnit, Alias, Comment
  }
}
