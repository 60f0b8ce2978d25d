/*
 * Declares a controller for the range attribute table: Init hands it that table's view model, and
 * View exposes a WPF FrameworkElement.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Infrastructure;
    using Lanvemex.Components.ViewModelFactory;
    using System.Windows;

    [System.Runtime.InteropServices.Guid("11773FC0-816D-4009-99EC-E3FC283DE027")]
    public interface ITableRangeAttributeController : ICleanup
    {
        FrameworkElement View { get; }
        void Init(ITableRangeAttributeViewModel tableRangeAttributeViewModel);
    }
}
