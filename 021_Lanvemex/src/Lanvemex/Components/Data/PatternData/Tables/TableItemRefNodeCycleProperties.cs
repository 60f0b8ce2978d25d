/*
 * Names the properties of a cycle node row: region key, description and value.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeCycleProperties
  {
    RegionKey,
    Description,
    Value,
  }
}
