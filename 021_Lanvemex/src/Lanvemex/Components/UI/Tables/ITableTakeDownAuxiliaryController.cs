/*
 * Declares a controller for the auxiliary take-down table: Init hands it that table's view model,
 * and View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using System;
    using System.Windows;
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;

    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE014")]
    public interface ITableTakeDownAuxiliaryController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableTakeDownAuxiliaryViewModel tableTakeDownAuxiliaryViewModel);
    }
}
