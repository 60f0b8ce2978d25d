using System;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.AR.Pattern.State
{
    /// <summary>
    /// The design region's members that <see cref="IDesignRegionData"/> names and the other piece
    /// calls without holding: the runtime's setter (its undo calls SetRuntime), the Sintral
    /// region, the pattern state and the id of the region it is the alternative of.
    /// </summary>
    internal sealed partial class WMD
    {
        /// <summary>
        /// The runtime as the region's other properties are set: the change is recorded for undo,
        /// the design state marked modified and Changed raised.
        /// </summary>
        private void SetRuntime(TimeSpan? value)
        {
            if (runtime != value)
            {
                RecordChange(
                        runtime,
                        value,
                        DesignRegionDataProperties.Runtime);
                runtime = value;
                DesignState?.SetModified();
                RaiseChanged(DesignRegionDataProperties.Runtime);
            }
        }

        TimeSpan? IDesignRegionData.Runtime
        {
            get { return Runtime; }
            set { SetRuntime(value); }
        }

        /// <summary>
        /// The state the region's Sintral is generated from: its technic state where it has one,
        /// else its design state.
        /// </summary>
        public IStateDataBase GetSintralRegion()
        {
            return (IStateDataBase)technicState ?? linkedState;
        }

        /// <summary>
        /// The state of the region's pattern (kept as set; a new region's is plain).
        /// </summary>
        public PatternState State { get; internal set; }

        /// <summary>
        /// The id of the region this one is the alternative (the duplicate) of (kept as set).
        /// </summary>
        public Guid AlternativRegionId { get; internal set; }
    }
}
