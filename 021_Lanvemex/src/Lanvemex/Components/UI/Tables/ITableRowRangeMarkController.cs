/*
 * Declares a controller for the row range mark table: Init hands it that table's view model, and
 * View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE024")]
    public interface ITableRowRangeMarkController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableRowRangeMarkViewModel tableRowRangeMarkViewModel);
    }
}
