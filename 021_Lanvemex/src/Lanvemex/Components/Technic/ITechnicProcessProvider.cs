using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Technic
{
    /// <summary>
    /// The technique engine's technical processing, as the technic service starts it: a region's
    /// (or a technic state's) sequence build, and a region fill that reports its end through a
    /// <see cref="TechnicalProcessingStatusMessage"/>.
    /// </summary>
    [Guid("3422D8C0-0B02-46B7-BE03-03C6FB0173E8")]
    public interface ITechnicProcessProvider
    {
        /// <summary>Builds the sequence of the given state for the region; false where it was not done.</summary>
        bool BeginProcess(string sequenceVersion, IStateDataBase sintralState, IDesignRegionData region, bool twoParts);

        /// <summary>Runs the script items of a region fill for the Sintral region; the end is published as a status message.</summary>
        void BeginProcess(IDesignRegionData sintralRegion, IEnumerable<IDesignRegionData> scriptItems);
    }
}
