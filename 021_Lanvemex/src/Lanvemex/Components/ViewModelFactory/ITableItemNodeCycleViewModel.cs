/*
 * Cycle node with a nullable ushort Value marked CanBeNull; NodeChanged carries a
 * TableItemRefNodeCycleProperties value.
 */
namespace Lanvemex.Components.ViewModelFactory
{
	using System;
	using JetBrains.Annotations;
	using Lanvemex.Components.Data.PatternData.Tables;

	public interface ITableItemNodeCycleViewModel : ITableItemNodeBaseViewModel<Data.PatternData.Tables.ITableItemRefNodeCycle>
	{
		[CanBeNull]
		ushort? Value { get; set; }

		event EventHandler<System.EventArgs<TableItemRefNodeCycleProperties>> NodeChanged;
	}
}
