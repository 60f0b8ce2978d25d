using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables
{
    public interface IRasterizeInformation : IDataContractRef
    {
        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        Key16[] ShapeLineKeys { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        Position<int>[] SteppingsInStitches { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// The content is null if nothing has been calculated so far.
        /// </summary>
        [CanBeNull]
        Position<double>[] SteppingsInCm { get; set; }

        /// <summary>
        /// Gets or sets the calculated raster data.
        /// Calculated from header, generation, setup and shape.
        /// </summary>
        Position<int> EndPosInStitches { get; set; }

        /// <summary>
        /// Resets the calculated data to the not yet calculated state.
        /// </summary>
        void Clear();
        event EventHandler<EventArgs<RasterizeInformationProperties>> Changed;
    }
}
