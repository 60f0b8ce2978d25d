using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Knitting element state. It keeps technical rows and design rows apart.
    /// </summary>
    public interface IKnittingElementStateData : IStateDataBase, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        /// <summary>
        /// Hides the base Presenter with `new` to return IKnittingElementData.
        /// </summary>
        new IKnittingElementData Presenter { get; }

        /// <summary>
        /// Number of technical rows.
        /// </summary>
        int NrOfTechnicalRows { get; }
        /// <summary>
        /// Number of design rows.
        /// </summary>
        int NrOfDesignRows { get; }
        /// <summary>
        /// Technical rows of the state.
        /// </summary>
        IEnumerable<IRowData> TechnicalRows { get; }
        /// <summary>
        /// Design rows of the state.
        /// </summary>
        IEnumerable<IRowData> DesignRows { get; }
        /// <summary>
        /// The rows in the order their instructions run.
        /// </summary>
        IEnumerable<IRowData> RowsInInstructionOrder { get; }
        /// <summary>
        /// Drops the sorted row order, so the next lookup sorts the current rows again.
        /// </summary>
        void InvalidateSortedRows();

        /// <summary>
        ///     Returns the Region that contains the Row. Index is 0-based.
        /// </summary>
        /// <param name="rowIndex"></param>
        /// <returns></returns>
        IKnittingElementRegionData GetRegionByRowIndex(int rowIndex);

        /// <summary>
        /// Knitting element regions of this state.
        /// </summary>
        IEnumerable<IKnittingElementRegionData> Regions { get; }

        /// <summary>
        /// Adds a new <see cref="IKnittingElementRegionData" />.
        /// </summary> 
        /// <param name="startRowId">The start row's UID</param>
        /// <param name="endRowId">The end row's UID</param>
        IKnittingElementRegionData AddRegion(Key32 startRowId, Key32 endRowId);

        /// <summary>
        ///     Asymmetric clone
        /// </summary>
        /// <param name="sourceRegion"></param>
        /// <returns></returns>
        IKnittingElementRegionData CopyRegion(IKnittingElementRegionData sourceRegion);

        /// <summary>
        ///     Asymmetric clone
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        IKnittingElementRegionData CopyRegion(System.Guid regionId);

        /// <summary>
        /// Adds a new <see cref="IKnittingElementRegionData" />.
        /// </summary>
        /// <param name="index">The new index (<see cref="IRegionDataBase.RegionIndex"/>)</param>
        /// <param name="startRowId">The start row's UID</param>
        /// <param name="endRowId">The end row's UID</param>
        IKnittingElementRegionData InsertRegion(int index, Key32 startRowId, Key32 endRowId);
    }
}
