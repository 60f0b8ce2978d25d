/*
 * Declares a debugging tree view controller that is initialised with a shape data view model and
 * exposes a WPF element as its view.
 */
using System;
using System.Windows;
using Lanvemex.Components.Infrastructure;


namespace Lanvemex.Components.UI.UserControls
{
    [System.Runtime.InteropServices.Guid("5FF44610-4551-4F5A-9190-7485E902BCD2")]
    public interface IDebuggingTreeViewController : ICleanup
    {
        void Init(ViewModelFactory.IShapeDataViewModel shapeDataViewModel);

        FrameworkElement View { get; }
    }
}
