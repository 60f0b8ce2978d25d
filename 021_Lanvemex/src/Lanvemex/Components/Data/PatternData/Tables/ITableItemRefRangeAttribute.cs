using JetBrains.Annotations;
using Lanvemex.Components.Data.PatternData.State;
using System;
using System.Collections.Generic;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefRangeAttribute : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
	#pragma warning disable 1591
	#region Methods

	/// <summary>
	/// Returns the clone typed as this interface rather than as ITableItemRefBase.
	/// </summary>
	[NotNull]
	ITableItemRefRangeAttribute LanvemexClone();
	#endregion

	#region Properties

	ushort MainIndex { get; }
	ushort SubIndex { get; }
	bool IsSubItem { get; }

	[NotNull]
	DataColor ItemColor { get; set; }

	[NotNull]
	string Description { get; set; }
	/// <summary>
	/// TargetRowKind states which rows the attribute applies to, either a first to last row span or
	/// the SpecificRows ranges.
	/// </summary>
	TargetRowKind TargetRowKind { get; set; }
	ushort FirstSpecificRow { get; set; }
	ushort LastSpecificRow { get; set; }
	/// <summary>
	/// Not marked not null, unlike other arrays in this contract, so callers should allow for null.
	/// </summary>
	Range<ushort>[] SpecificRows { get; set; }
	Key16 ColorKey { get; set; }
	UnionKeyOrId FillElement { get; set; }
	Key16 KnittingRangeTypeKey { get; set; }
	/// <summary>
	/// ZIndex orders overlapping range attributes.
	/// </summary>
	int ZIndex { get; set; }

	/// <summary>
	/// Read-only sequence; change it only through SetControlDataValue, RemoveControlDataValue and
	/// ClearAllControlData.
	/// </summary>
	[NotNull]
	IEnumerable<IControlDataBaseRw> ControlDataValues { get; }
	#endregion

	#region Methods

	void SetControlDataValue([NotNull] IControlDataBaseRw value);
	void RemoveControlDataValue([NotNull] IControlDataBaseRw value);
	void ClearAllControlData();
	#endregion

	#pragma warning restore 1591
	event EventHandler<EventArgs<ControlDataChangeType, IControlDataBaseRw>> ControlDataCollectionChanged;
	event EventHandler<EventArgs<TableItemRefRangeAttributeProperties>> TableItemChanged;

	/// <summary>The user's key of the knitting range the entry was made from; kept as set.</summary>
	Key16 UserKey { get; set; }

	/// <summary>The number of the target row the entry was made for; kept as set.</summary>
	int TargetRowNumber { get; set; }
}
