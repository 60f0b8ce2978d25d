using Lanvemex.Components.ViewModelFactory;

namespace A
{
    internal sealed partial class KnittingRangePlacementBusiness
    {
        /// <summary>
        /// The placement's heights of the sub knitting-range types follow the sub items of its
        /// knitting range.
        /// </summary>
        private void UpdateDestinationModels(IKnittingRangePlacementDataViewModel knittingRangePlacementViewModel, bool updateDestinationModels)
        {
            foreach (ITableItemKnittingRangeViewModel subKnittingRangeViewModel in knittingRangePlacementViewModel.KnittingRangeViewModel.SubTableItemKnittingRangeCollection)
            {
                UpdateKnittingHeight(knittingRangePlacementViewModel, subKnittingRangeViewModel, updateDestinationModels);
            }
        }
    }
}
