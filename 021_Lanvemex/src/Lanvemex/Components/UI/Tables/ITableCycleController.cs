/*
 * Same shape as the carriage speed controller, for the cycle table. Its GUID differs from that one
 * only in the final digits, so the two must stay distinct.
 */
using Lanvemex.Components.Infrastructure;
using Lanvemex.Components.ViewModelFactory;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;

namespace Lanvemex.Components.UI.Tables
{
    [Guid("11773FC0-816D-4009-99EC-E3FC283DE012")]
    public interface ITableCycleController : ICleanup
    {
        FrameworkElement View { get; }

        void Init(ITableCycleViewModel tableCycleViewModel);
    }
}
