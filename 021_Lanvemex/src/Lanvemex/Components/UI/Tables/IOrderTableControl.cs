/*
 * The order table control exposes a view model that holds the ITableOrder it shows and, in
 * DesignStateDate, the design state it belongs to.
 */
using Lanvemex.Components.Data.PatternData.State;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Infrastructure;
using System.Runtime.InteropServices;
using System.Windows;

namespace Lanvemex.Components.UI.Tables
{
    [Guid("55A52A71-9F88-46BA-894D-681A7CC82F03")]
    public interface IOrderTableControl : ICleanup
    {
        IOrderTableViewModel ViewModel { get; }
    }

    public interface IOrderTableViewModel
    {
        ITableOrder DataSource { get; set; }

        IDesignStateData DesignStateDate { get; set; }
    }
}
