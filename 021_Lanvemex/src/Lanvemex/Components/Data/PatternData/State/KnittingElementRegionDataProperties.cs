using System;

namespace Lanvemex.Components.Data.PatternData.State
{
  /// <summary>Contains all IRegionData properties as enum values</summary>
  public enum KnittingElementRegionDataProperties
  {
    //From RegionDataBaseProperties
    Id,
    AssociatedStartRowId,
    AssociatedEndRowId,
    Index,
    /// <summary>
    /// This is the only member beyond RegionDataBaseProperties; the first four members keep the
    /// same values, 0 to 3.
    /// </summary>
    Color
  }
}
