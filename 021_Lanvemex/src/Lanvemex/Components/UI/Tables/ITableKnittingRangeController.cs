/*
 * Declares a controller for the knitting range table: Init hands it a shape data view model, and
 * View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Windows;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    [System.Runtime.InteropServices.Guid("FFF52AF9-EB2E-45A9-8972-CBB6CD121B57")]
    public interface ITableKnittingRangeController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(IShapeDataViewModel shapeDataViewModel);
    }
}
