// Stand-in for the technique engine's data snapshot (IDataSnapshot): what the automatic expand
// process reads of a region before it updates it. It keeps what the caller sets, marks an initial
// snapshot as such and finds no modified area and no shape pattern elements of its own.
using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Technic;

namespace Lanvemex.TechnicEngine
{
    public sealed class DataSnapshot : IDataSnapshot
    {
        public DataSnapshotModificationKind Modification { get; set; }

        public IEnumerable<ISimpleRowData> ModifiedArea { get; set; }

        public IEnumerable<IPatternElementStateData> ShapePatternElements { get; set; }

        public IEnumerable<Position<int>> ShapePatternElementLocations { get; set; }

        public void SetInitial(IDesignRegionData region)
        {
            Modification = DataSnapshotModificationKind.Initial;
        }

        public void SetShapeInformation(IDesignRegionData region)
        {
        }
    }
}
