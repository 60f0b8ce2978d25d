/*
 * Declares the bindable raster data of a knitting range placement. It holds range table keys, Y
 * steppings and a Y position, each given in centimetres and in stitches, plus an IsInitializing
 * flag. ItemChanged reports which RasterizeInformationProperties member changed.
 */
using System;
using System.ComponentModel;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface IKnittingRangePlacementRasterDataViewModel : IRepositoryBindingBase, INotifyPropertyChanged
    {
        /// <summary>
        /// Arrays are replaced as a whole through the setters.
        /// </summary>
        Key16[] KnittingRangeTableItemKeys { get; set; }
        double[] YSteppingsInCm { get; set; }
        int[] YSteppingsInStitches { get; set; }
        double YPositionInCm { get; set; }
        int YPositionInStitches { get; set; }
        /// <summary>
        /// Settable flag for marking an initializing phase.
        /// </summary>
        bool IsInitializing { get; set; }

        event EventHandler<EventArgs<RasterizeInformationProperties>> ItemChanged;
    }
}
