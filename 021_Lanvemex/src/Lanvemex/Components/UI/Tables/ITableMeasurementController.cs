/*
 * Declares a controller for the measurement table: Init hands it a shape data view model, and View
 * exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("FFF52AF9-EB2E-45A9-8972-CBB6CD121B56")]
    public interface ITableMeasurementController : ICleanup
    {
        void Init(IShapeDataViewModel shapeDataViewModel);
        FrameworkElement View { get; }
    }
}
