using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Infrastructure;

namespace Lanvemex.Components.Business
{
    /// <summary>
    /// Recolors a pattern's states by yarn carrier color or by yarn color, within one region given
    /// by its id. Problems found while recoloring are collected in Errors rather than thrown, so
    /// callers should check Errors after each call.
    /// </summary>
    [Guid("3C153E3A-9734-42E8-8FD9-9BAB2402949B")]
    public interface IRecolorDesignState
    {
        /// <summary>
        ///     Gets the <see cref="IPatternData" />
        /// </summary>
        IPatternData Pattern {get; set;}

        /// <summary>
        ///     recolors complete pattern in yarn carrier color for all colors of the pattern
        ///     It ignores colors of ranges and clears the technic colors!!!
        /// </summary>
        /// <param name="recolorState">state for recolor</param>
        /// <param name="regionId">Id of the region which shall be recolored</param>
        void RecolorInYarnCarrierColor(IStateDataBase recolorState, Guid regionId);

        /// <summary>
        ///     recolors complete pattern in yarn carrier color of colors of the sketch
        ///     It ignores colors of ranges and clears the technic colors!!!
        /// </summary>
        /// <param name="expandedState">state with extra needles</param>
        /// <param name="recolorState">state for recolor</param>
        /// <param name="regionId">Id of the region which shall be recolored</param>
        void RecolorInYarnCarrierColor(
            IStateDataBase expandedState,
            IStateDataBase recolorState,
            Guid regionId);


        /// <summary>
        ///     Recolors the specified recolor region in yarn carrier color for all colors of the pattern
        /// </summary>
        /// <param name="recolorRegion">The recolor region.</param>
        /// <param name="regionId">The region identifier.</param>
        void RecolorInYarnCarrierColor(IRegionDataBase recolorRegion, Guid regionId);

        /// <summary>
        ///    Recolors complete pattern in yarn color for all colors of the pattern
        ///    sets the DcMainNumber to DcMainNumberYarnColor
        ///    sets the DcTechnicalColorKey to invalid
        /// </summary>
        /// <param name="regionId">Id of the region which shall be recolored</param>
        /// <param name="clearYarnColorAtTechnicColors">clears the YarnColor in the granit</param>
        void RecolorInYarnColor(Guid regionId, bool clearYarnColorAtTechnicColors = true);

        /// <summary>
        ///     Gets the errors.
        /// </summary>
        IEnumerable<IEvidenceMessageBase> Errors {get;}
    }
}
