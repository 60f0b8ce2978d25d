using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefGlobalSintralFunctionCall : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
	#pragma warning disable 1591

	#region Methods

	/// <summary>
	/// Returns the clone typed as this interface, next to the ITableItemRefBase clone from
	/// ILanvemexCloneable, so callers need no cast.
	/// </summary>
	[NotNull]
	ITableItemRefGlobalSintralFunctionCall LanvemexClone();

	#endregion

	#region Properties

	/// <summary>
	/// May be null, so code that reaches the owning table through an item must handle an item that
	/// has no table.
	/// </summary>
	[CanBeNull]
	ITableRefGlobalSintralFunctionCall Table { get; }
	/// <summary>
	/// MainIndex, GroupIndex, SubIndex and IsSubItem are read-only here, so an item's place in the
	/// table is set by the implementation and not by callers.
	/// </summary>
	ushort MainIndex { get; }
	bool IsMandatory { get; }
	GlobalSintralGroupMainIndex GroupIndex { get; }
	ushort SubIndex { get; }
	bool IsSubItem { get; }

	[NotNull]
	string Description { get; set; }

	[NotNull]
	string Name { get; set; }

	[NotNull]
	string InstructionCode { get; set; }

	[CanBeNull]
	SintralInstructionPosition? Position { get; set; }

	[NotNull]
	ISintralUsedTableKeysData SintralUsedTableKeysData { get; }
	#endregion

	#pragma warning restore 1591
	event EventHandler<EventArgs<TableItemRefGlobalSintralFunctionCallProperties>> TableItemChanged;
}
