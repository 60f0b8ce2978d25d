/*
 * Cycle table view model on the parameter-table base, pairing table, item and node data references
 * with their view models; ItemChanged carries item and property value.
 */
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableCycleViewModel : ITableRefParameterBaseViewModel<Data.PatternData.Tables.ITableRefCycle, Data.PatternData.Tables.ITableItemRefCycle, ITableItemCycleViewModel, Data.PatternData.Tables.ITableItemRefNodeCycle, ITableItemNodeCycleViewModel>, INotifyPropertyChanged
	{
		event System.EventHandler<System.EventArgs<ITableItemCycleViewModel, Data.PatternData.Tables.TableItemRefCycleProperties>> ItemChanged;
		void OnLanguageChanged();
	}
}
