/*
 * Contract for a grading point grouping item: a read-only observable collection of grading point
 * view models and the table view model. It also has two flags that fix the absolute X or Y
 * position when the grouping is moved.
 */
using System;
using System.ComponentModel;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemGradingPointGroupingViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefGradingPointGrouping>, INotifyPropertyChanged, IComparable
	{
		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefGradingPointGroupingProperties>> ItemChanged;

		System.Collections.ObjectModel.ReadOnlyObservableCollection<ITableItemGradingPointViewModel> GradingPointCollection { get; }

		ITableGradingPointGroupingViewModel TableGradingPointGroupingViewModel { get; }

		bool IsAbsolutePositionXFixedForMove { get; set; }

		bool IsAbsolutePositionYFixedForMove { get; set; }

	}
}
