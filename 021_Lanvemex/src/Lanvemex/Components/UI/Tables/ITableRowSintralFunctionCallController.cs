/*
 * Declares a controller for the row Sintral function call table: Init hands it that table's view
 * model, and View exposes a WPF FrameworkElement.
 */
using System;
using System.Windows;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;

namespace Lanvemex.Components.UI.Tables
{
    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE018")]
    public interface ITableRowSintralFunctionCallController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableRowSintralFunctionCallViewModel tableRowSintralFunctionCallViewModel);
    }
}
