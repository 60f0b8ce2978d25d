using JetBrains.Annotations;

using System;
using System.Xaml;

namespace Lanvemex.Components.Data.PatternData.Tables
{
	/// <summary>
	/// Table item node data contract definition for main take down item instances
	/// </summary>
	public interface ITableItemRefNodeTakeDownMain : ITableItemRefNodeBase
	{
		#pragma warning disable 1591
		#region Methods

		/// <summary>
		/// CopyTo takes a target that must not be null and copies this node's values into that
		/// existing node.
		/// </summary>
		void CopyTo([NotNull] ITableItemRefNodeTakeDownMain target);
		#endregion

		#region Properties

 		/// <summary>
 		/// All values are nullable. Min and max values and needle counts are ushort, so they range
 		/// from 0 to 65535.
 		/// </summary>
 		WMNType? Type { get; set; }
 		ushort? Value { get; set; }
 		ushort? MinValue { get; set; }
 		ushort? MaxValue { get; set; }
 		ushort? MinNeedles { get; set; }
 		ushort? MaxNeedles { get; set; }
 		byte? Impulse { get; set; }
 		ushort? TurnBack { get; set; }
 		byte? StopMotionControl { get; set; }
 		byte? BlockingControl { get; set; }
 		byte? CombControl { get; set; }

		/// <summary>
		/// The take-down mask values that TdMaskStruct copies from an item's main node to its region
		/// nodes: the mask (null when none is set; nonzero on a secondary one), the key and pattern id
		/// of the mask it refers to, and its offsets, display flags and resistance (NaN when none is
		/// given).
		/// </summary>
		ushort? mask { get; set; }
		Key16 refKey { get; set; }
		int refMasksPatternId { get; set; }
		int Bc { get; set; }
		int Cofs { get; set; }
		int eph { get; set; }
		int xOfs { get; set; }
		int yOfs { get; set; }
		bool showFigure { get; set; }
		bool waferMapVisible { get; set; }
		double resistance { get; set; }
		#endregion

		#pragma warning restore 1591
		event EventHandler<EventArgs<TableItemRefNodeTakeDownMainProperties>> NodeChanged;
	}
}
