/*
 * Carriage-speed table view model on the parameter-table base, whose type arguments pair each data
 * reference (table, item, node) with its view model; ItemChanged carries the item view model and a
 * property value.
 */
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
    public interface ITableCarriageSpeedViewModel : ITableRefParameterBaseViewModel<Data.PatternData.Tables.ITableRefCarriageSpeed, Data.PatternData.Tables.ITableItemRefCarriageSpeed, ITableItemCarriageSpeedViewModel, Data.PatternData.Tables.ITableItemRefNodeCarriageSpeed, ITableItemNodeCarriageSpeedViewModel>, INotifyPropertyChanged
    {
        event System.EventHandler<System.EventArgs<ITableItemCarriageSpeedViewModel, Data.PatternData.Tables.TableItemRefCarriageSpeedProperties>> ItemChanged;
    }
}
