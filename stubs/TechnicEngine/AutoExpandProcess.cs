// Stand-in for the technique engine's automatic expand process (IAutoExpandProcess), which the
// technical processing stand-in hands out: it has no process units and its update ends at once
// without expanding the region (the region keeps no expanded state).
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading.Tasks;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class AutoExpandProcess : IAutoExpandProcess
    {
        private readonly ReadOnlyCollection<ProcessUnit> processUnits = new ReadOnlyCollection<ProcessUnit>(new ProcessUnit[0]);

        public event PropertyChangedEventHandler PropertyChanged;

        public ReadOnlyCollection<ProcessUnit> ProcessUnits
        {
            get { return processUnits; }
        }

        public bool DoUIUpdates { get; set; }

        public bool PublishProcessingMessages { get; set; }

        public Task Update(IDesignRegionData region, IDataSnapshot snapshot)
        {
            return Task.FromResult(0);
        }
    }
}
