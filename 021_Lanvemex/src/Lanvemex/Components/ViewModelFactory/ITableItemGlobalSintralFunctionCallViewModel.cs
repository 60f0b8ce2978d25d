/*
 * Contract for a global Sintral function call item: non-null name, description and instruction
 * code, an optional instruction position and its used table keys data. The read-only MainIndex and
 * SubIndex place it, and IsSubItem marks it as a sub item.
 */
using System;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Lanvemex.Components.ViewModelFactory
{
	public interface ITableItemGlobalSintralFunctionCallViewModel : ITableItemRefBaseViewModel<Data.PatternData.Tables.ITableItemRefGlobalSintralFunctionCall>, INotifyPropertyChanged, IComparable
	{
		[NotNull]string Description { get; set; }

		[NotNull]string InstructionCode { get; set; }

		bool IsSubItem { get; }

		ushort MainIndex { get; }

		[NotNull]string Name { get; set; }

		[CanBeNull]Data.PatternData.Tables.SintralInstructionPosition? Position { get; set; }

		[NotNull]Data.PatternData.Tables.ISintralUsedTableKeysData SintralUsedTableKeysData { get; }

		ushort SubIndex { get; }

		event System.EventHandler<System.EventArgs<Data.PatternData.Tables.TableItemRefGlobalSintralFunctionCallProperties>> ItemChanged;
	}
}
