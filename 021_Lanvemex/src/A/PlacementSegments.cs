using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
    /// <summary>
    /// The segments a knitting range placement is cut into, top to bottom, each with the knitting
    /// range it knits (the single shape business's CreateKnittingRangeSegments).
    /// </summary>
    internal sealed class PlacementSegments
    {
        public PlacementSegments(ITableItemKnittingRangeViewModel knittingRange, IKnittingRangePlacementDataViewModel placement)
        {
            KnittingRange = knittingRange;
            Placement = placement;
        }

        public ITableItemKnittingRangeViewModel KnittingRange { get; }

        public IKnittingRangePlacementDataViewModel Placement { get; }

        public List<KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeSegment>> Segments { get; } = new List<KeyValuePair<ITableItemKnittingRangeViewModel, KnittingRangeSegment>>();
    }
}
