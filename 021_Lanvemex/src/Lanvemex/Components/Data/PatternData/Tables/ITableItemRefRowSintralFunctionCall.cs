using System;
using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefRowSintralFunctionCall : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
#pragma warning disable 1591

    #region Methods

    /// <summary>
    /// Returns the clone typed as this interface rather than as ITableItemRefBase.
    /// </summary>
    [NotNull]
    ITableItemRefRowSintralFunctionCall LanvemexClone();

    #endregion

    #region Properties

    /// <summary>
    /// May be null, so code that reaches the owning table must handle an item that has no table.
    /// </summary>
    [CanBeNull]
    ITableRefRowSintralFunctionCall Table { get; }

    [NotNull]
    DataColor ItemColor { get; set; }

	bool IsFavorite { get; set; }

	bool IsOverwritable { get; set; }
	
	[NotNull]
    string Description { get; set; }

    [NotNull]
    string Name { get; set; }

    [NotNull]
    string InstructionCode { get; set; }
    /// <summary>
    /// AdditionalInstruction and Repeat are strings declared not null, so assign an empty string
    /// rather than null.
    /// </summary>
    [NotNull]
	string AdditionalInstruction { get; set; }

	[NotNull]
	string Repeat { get; set; }

	SintralExecutionDefinitionType ExecutionDefinition { get; set; }

	/// <summary>
	/// Read-only reference; the keys data is not replaced through this interface.
	/// </summary>
	[NotNull]
	ISintralUsedTableKeysData SintralUsedTableKeysData { get; }

	ushort SortIndex { get; set; }

	#endregion

	#pragma warning restore 1591
	event EventHandler<EventArgs<TableItemRefRowSintralFunctionCallProperties>> TableItemChanged;
}
