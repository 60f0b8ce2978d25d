using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IKnittingRangePlacementRasterData : IDataContractRef
    {
        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        Key16[] KnittingRangeTableItemKeys { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        double[] YSteppingsInCm { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        int[] YSteppingsInStitches { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// </summary>
        double YPositionInCm { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// </summary>
        int YPositionInStitches { get; set; }

        /// <summary>
        /// Raised with the raster property that changed.
        /// </summary>
        event EventHandler<EventArgs<KnittingRangePlacementRasterDataProperties>> Changed;

        /// <summary>
        /// Resets the calculated data to the not yet calculated state.
        /// </summary>
        void Clear();
    }
}
