/*
 * Names the properties of a second stitch length node row: region key, description and value.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeStitchLengthSecondProperties
  {
    RegionKey,
    Description,
    Value,
  }
}
