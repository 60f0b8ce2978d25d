/*
 * The color table control exposes a view model whose settable DataSource is the ITableColor it
 * shows. Both the control and its view model extend ICleanup.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Runtime.InteropServices;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    [Guid("11F5FFFA-871D-4DB6-B4C1-953E194D829F")]
    public interface IColorTableControl : ICleanup
    {
        IColorTableViewModel ViewModel { get; }
    }

    public interface IColorTableViewModel : ICleanup
    {
        ITableColor DataSource { get; set; }
    }
}
