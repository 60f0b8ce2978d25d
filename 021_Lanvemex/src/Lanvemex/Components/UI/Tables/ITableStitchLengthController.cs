/*
 * Declares a controller for the stitch length table: Init hands it that table's view model, and
 * View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE016")]
    public interface ITableStitchLengthController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableStitchLengthViewModel tableStitchLengthViewModel);
    }
}
