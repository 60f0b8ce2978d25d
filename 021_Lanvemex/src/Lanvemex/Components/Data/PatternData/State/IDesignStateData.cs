using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.Pattern;

namespace Lanvemex.Components.Data.PatternData.State
{
    /// <summary>
    /// Declares FloatingShapeChangedMessage as an event message this state provides.
    /// </summary>
    [EventMessageProvider(typeof(FloatingShapeChangedMessage))]
    [System.Runtime.InteropServices.Guid("80677306-4E73-498C-9B00-BFB082C3D72C")]
    public interface  IDesignStateData : IStateDataBase, IMetaDataPresenter, IModifyEnqueue, IFilter<IRowData>
    {
        /// <summary>
        /// Floating shapes of the design state.
        /// </summary>
        IEnumerable<IFloatingFormItem> FloatingShapeItems { get; }
        /// <summary>
        /// Hides the base Presenter with `new` to return IPatternData.
        /// </summary>
        new IPatternData Presenter { get; }

        /// <summary>
        /// Design regions of this state. CurrentRegionId is Guid.Empty exactly when this sequence
        /// is empty.
        /// </summary>
        IEnumerable<IDesignRegionData> Regions { get; }
        /// <summary>
        /// Data for a new region.
        /// </summary>
        INewRegionData NewRegionData { get; }

        /// <summary>
        /// Active design region, i.e. the one which was last clicked in the GUI. Is Guid.Empty iff design contains no regions.
        /// </summary>
        Guid CurrentRegionId { get; set; }

        //The Index is 0-based.
        IDesignRegionData GetRegionByRowIndex(int rowIndex);

        /// <summary>
        /// Adds a new <see cref="IDesignRegionData" />.
        /// </summary>
        /// <param name="startRowId">The start row's UID</param>
        /// <param name="endRowId">The end row's UID</param>
        /// <exception cref="RegionIdNotUniqueException">When the Id is not unique.</exception>
        IDesignRegionData AddRegion(Key32 startRowId, Key32 endRowId);

        /// <summary>
        ///     Asymmetric clone
        /// </summary>
        /// <param name="regionId"></param>
        /// <returns></returns>
        IDesignRegionData CopyRegion(Guid regionId);

        /// <summary>
        /// Adds a new <see cref="IDesignRegionData" />.
        /// </summary>
        /// <param name="index">The new index (<see cref="IRegionDataBase.RegionIndex"/>)</param>
        /// <param name="startRowId">The start row's UID</param>
        /// <param name="endRowId">The end row's UID</param>
        IDesignRegionData InsertRegion(int index, Key32 startRowId, Key32 endRowId);

        /// <summary>
        /// Moves the region to newIndex. It takes IRegionDataBase rather than IDesignRegionData.
        /// </summary>
        void MoveRegion(IRegionDataBase region, int newIndex);

        /// <summary>
        /// The folder of the state's SPA sequence files (the script of an order is built there).
        /// </summary>
        string GetSpaSequenceDirectory();

        /// <summary>
        /// The version of the SPA sequence format the state writes.
        /// </summary>
        string GetSpaSequenceVersion();

        /// <summary>
        /// The region the state's Sintral is generated for (its Sintral position).
        /// </summary>
        IDesignRegionData GetSintralRegion();
    }
}
