/*
 * Contract for a cycle table item on the parameter item base: a read-only Counter with an optional
 * name, a cycle behaviour with its item view model, an item type, ushort minimum and maximum
 * values, and a nullable RSIndex. ItemChanged carries a TableItemRefCycleProperties value.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemCycleViewModel : ITableItemRefParameterBaseViewModel<Data.PatternData.Tables.ITableItemRefCycle, ITableItemNodeCycleViewModel, Data.PatternData.Tables.ITableItemRefNodeCycle>, INotifyPropertyChanged, IComparable
	{
		ushort Counter { get; }

		[CanBeNull]
		string CounterName { get; set; }

		Data.PatternData.Tables.CycleBehaviorType CycleBehavior { get; set; }

		ICycleBehaviorTypeItemViewModel CycleBehaviorTypeItemViewModel { get; }

		Data.PatternData.Tables.TableItemCycleType ItemType { get; set; }

		ushort MaxValue { get; set; }

		ushort MinValue { get; set; }

		[CanBeNull]
		ushort? RSIndex { get; set; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefCycleProperties>> ItemChanged;
	}
}
