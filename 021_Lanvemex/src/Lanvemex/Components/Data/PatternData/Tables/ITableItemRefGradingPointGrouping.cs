using System;
using JetBrains.Annotations;

namespace Lanvemex.Components.Data.PatternData.Tables;

/*
 * Do not add or modify members of this interface
 * Each incompatible change will break all objects implementing this interface outside of this application
 * If you really need to add or modify a member you should create a new interface and extend this one
 */

public interface ITableItemRefGradingPointGrouping : ITableItemRefBase, ILanvemexCloneable<ITableItemRefBase>
{
	#pragma warning disable 1591
	#region Methods

	/// <summary>
	/// Returns the clone typed as this interface rather than as ITableItemRefBase.
	/// </summary>
	[NotNull]
	ITableItemRefGradingPointGrouping LanvemexClone();

	#endregion

	#region Properties

	/// <summary>
	/// Declared not null; assign an empty array rather than null when a grouping has no points.
	/// </summary>
	[NotNull]
	Key16[] GradingPointKeys { get; set; }

	bool IsAbsolutePositionXFixedForMove { get; set; }
	bool IsAbsolutePositionYFixedForMove { get; set; }

	/// <summary>
	/// The step the grouping's size-dependent points take per size, a size multiplier; kept as set.
	/// </summary>
	ushort StepValue { get; set; }
	#endregion
	#pragma warning restore 1591
	event EventHandler<EventArgs<TableItemRefGradingPointGroupingProperties>> TableItemChanged;
}
