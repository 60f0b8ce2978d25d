using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.UI.Services {
   /// <summary>
   /// The piece of the region service that CheckYdDependencies calls.
   /// </summary>
   public partial class RegionService {
      /// <summary>
      /// The regions whose rows select a changed YDI: their technic states were knitted with the old
      /// yarn data, so they are marked out of date.
      /// </summary>
      private void CheckKnittingTrackings(List<IDesignRegionData> designRegions) {
         foreach (var designRegion in designRegions) {
            if (designRegion.TechnicState != null) {
               designRegion.TechnicState.IsOutOfDate = true;
            }
         }
      }
   }
}
