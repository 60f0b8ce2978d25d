using Lanvemex.Components.Data.PatternData.PatternElement;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Expanded state of a design region.
    /// </summary>
    public interface IExpandedStateData : IStateDataBase, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        /// <summary>
        /// The design region this state belongs to.
        /// </summary>
        IDesignRegionData ParentRegion { get; set; }

        /// <summary>
        /// Whether the expanded state is complete and valid. It is settable and is not derived
        /// inside this interface.
        /// </summary>
        bool IsCompleteAndValid { get; set; }

        /// <summary>
        /// Whether an update is in progress. It is settable.
        /// </summary>
        bool IsUpdateInProgress { get; set; }

        /// <summary>
        /// Error flag. It is settable and kept separately from IsCompleteAndValid.
        /// </summary>
        bool IsError { get; set; }
    }
}
