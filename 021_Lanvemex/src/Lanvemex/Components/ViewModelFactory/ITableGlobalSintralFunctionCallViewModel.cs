/*
 * Global Sintral function call table view model on the table base; it also exposes a pattern data
 * view model and an ItemChanged event carrying item and property value.
 */
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableGlobalSintralFunctionCallViewModel : ITableRefBaseViewModel<Data.PatternData.Tables.ITableRefGlobalSintralFunctionCall, Data.PatternData.Tables.ITableItemRefGlobalSintralFunctionCall, ITableItemGlobalSintralFunctionCallViewModel>, INotifyPropertyChanged
	{
		event System.EventHandler<System.EventArgs<ITableItemGlobalSintralFunctionCallViewModel, Data.PatternData.Tables.TableItemRefGlobalSintralFunctionCallProperties>> ItemChanged;

		IPatternDataViewModel PatternDataViewModel { get; }
	}
}
