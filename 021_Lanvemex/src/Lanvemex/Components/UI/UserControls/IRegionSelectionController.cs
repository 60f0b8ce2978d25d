/*
 * Declares a region selection controller that is fed a design state through a setter only and
 * returns the selected regions as an array, alongside its WPF view.
 */
namespace Lanvemex.Components.UI.UserControls
{
    using Lanvemex.Components.Data.PatternData.State;
    using Lanvemex.Components.Infrastructure;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("C22719D8-EB62-437C-83A1-58BDAA9841B0")]
    public interface IRegionSelectionController : ICleanup
    {
        FrameworkElement View { get; }
        IDesignStateData DesignStateData { set; }
        IDesignRegionData[] SelectedRegions { get; }
    }
}
