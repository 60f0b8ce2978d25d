/*
 * Names a stitch length node row's properties, and the two kinds of change, Added or Removed, to
 * its values.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeStitchLengthProperties
  {
    RegionKey,
    Description,
    PowerTensionSettings,
    CorrectionRightCarriage,
  }

  public enum TableItemRefNodeStitchLengthValuesChangeType
  {
    Added,
    Removed
  }
}
