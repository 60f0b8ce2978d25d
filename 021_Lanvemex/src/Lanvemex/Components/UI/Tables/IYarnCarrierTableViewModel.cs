/*
 * Declares the yarn carrier table view model: the table edit operations plus a settable data
 * source and table data.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Data.PatternData.Tables;

    public interface IYarnCarrierTableViewModel : ITableModelBase
    {
        ITableYarnCarrier DataSource { get; set; }

        ITableData Tables { get; set; }
    }
}
