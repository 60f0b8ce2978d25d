/*
 * The carriage speed table controller exposes its WPF view and receives its view model through
 * Init. It also extends ICleanup.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Tables
{
    [Guid("11773FC0-816D-4009-99EC-E3FC283DE015")]
    public interface ITableCarriageSpeedController : ICleanup
    {
        FrameworkElement View { get; }

        void Init(ITableCarriageSpeedViewModel tableCarriageSpeedViewModel);
    }
}
