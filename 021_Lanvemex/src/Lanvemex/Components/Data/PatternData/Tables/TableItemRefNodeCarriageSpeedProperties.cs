/*
 * Names the properties of a carriage speed node row: region key, description and speed.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeCarriageSpeedProperties
  {
    RegionKey,
    Description,
    Speed,
  }
}
