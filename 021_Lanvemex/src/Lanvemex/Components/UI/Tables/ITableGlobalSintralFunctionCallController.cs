/*
 * Declares a controller for the global Sintral function call table: Init hands it the table's view
 * model, and View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Windows;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE019")]
    public interface ITableGlobalSintralFunctionCallController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableGlobalSintralFunctionCallViewModel tableGlobalSintralFunctionCallViewModel);
    }
}
