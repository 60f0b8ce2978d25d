/*
 * Names the properties of a reclaiming node row: region key, description and value.
 */
namespace Lanvemex.Components.Data.PatternData.Tables
{
  public enum TableItemRefNodeReclaimingProperties
  {
    RegionKey,
    Description,
    Value,
  }
}
