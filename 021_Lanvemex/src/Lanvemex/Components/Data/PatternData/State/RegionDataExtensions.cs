using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Operations on a state's regions (the knitting element state's copy of a region gives the
    /// new state's regions the overlaps of the source region).
    /// </summary>
    internal static class RegionDataExtensions
    {
        /// <summary>Gives each region the overlaps of a source region.</summary>
        public static void SetOverlaps(this IEnumerable<IRegionDataBase> regions, IList<Guid> overlaps)
        {
            foreach (var region in regions)
                region.Overlaps = overlaps;
        }
    }
}
