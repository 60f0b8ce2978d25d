/*
 * Contract for a racking correction node, which holds one design region's values for each needle
 * bed: correction, direction, speed and overracking. Every value is nullable, so a node can hold
 * none, and NodeChanged reports which property changed.
 */
using System;
using JetBrains.Annotations;

using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for racking correction item instances
	/// </summary>
	public interface ITableItemRefNodeRackingCorrection : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// The target must not be null.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeRackingCorrection target);
		#endregion

		#region Properties

 		/// <summary>
 		/// Correction and overracking values are signed bytes (-128 to 127), and speeds are
 		/// unsigned bytes (0 to 255). The speed set has a Divided entry where the other sets have
 		/// Left and Right.
 		/// </summary>
 		sbyte? CorrectionNeedleBedRear { get; set; }
 		sbyte? CorrectionAdditionalBedRear { get; set; }
 		sbyte? CorrectionAdditionalBedFront { get; set; }
 		sbyte? CorrectionAdditionalBedLeft { get; set; }
 		sbyte? CorrectionAdditionalBedRight { get; set; }
 		DirectionType? DirectionNeedleBedRear { get; set; }
 		DirectionType? DirectionAdditionalBedRear { get; set; }
 		DirectionType? DirectionAdditionalBedFront { get; set; }
 		DirectionType? DirectionAdditionalBedLeft { get; set; }
 		DirectionType? DirectionAdditionalBedRight { get; set; }
 		byte? SpeedNeedleBedRear { get; set; }
 		byte? SpeedAdditionalBedRear { get; set; }
 		byte? SpeedAdditionalBedFront { get; set; }
 		byte? SpeedAdditionalBedDivided { get; set; }
 		sbyte? OverrackingNeedleBedRear { get; set; }
 		sbyte? OverrackingAdditionalBedRear { get; set; }
 		sbyte? OverrackingAdditionalBedFront { get; set; }
 		sbyte? OverrackingAdditionalBedLeft { get; set; }
 		sbyte? OverrackingAdditionalBedRight { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeRackingCorrectionProperties>> NodeChanged;
	}
}
