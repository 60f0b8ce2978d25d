/*
 * Declares the Ydi table view model, whose only member beyond cleanup is a settable data source.
 */
namespace Lanvemex.Components.UI.Tables
{
    using Lanvemex.Components.Data.PatternData.Tables;
    using Lanvemex.Components.Infrastructure;

    public interface IYdiTableViewModel : ICleanup
    {
        ITableYdi DataSource { get; set; }
    }
}
