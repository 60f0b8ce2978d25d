// Stand-in for the technique engine's technical processing (ITechnicProcessProvider): it builds no
// sequence (answers "not done") and ends a region fill at once as failed, through the status
// message the caller waits for.
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class TechnicProcessProvider : ITechnicProcessProvider
    {
        public bool BeginProcess(string sequenceVersion, IStateDataBase sintralState, IDesignRegionData region, bool twoParts)
        {
            return false;
        }

        public void BeginProcess(IDesignRegionData sintralRegion, IEnumerable<IDesignRegionData> scriptItems)
        {
            EventAggregator.Publish(new TechnicalProcessingStatusMessage(null, TechnicalProcessingStatusMessage.Status.Completed, true));
        }
    }
}
