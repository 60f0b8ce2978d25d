using System.Collections;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.State;
using Vision;

namespace A
{
	/// <summary>
	/// Helper of the search and replace worker (SearchAndReplace): its calls are those of Vision's Extensions
	/// (an index clamped into the hit matrix by
	/// row and by column, the set bits of a row, a drawing attribute's needle data kind, the control
	/// data of a kind and value, the control data comparison, the row's blocked control data and its
	/// reset, the blocked hits cleared beside a hit), and each hands on to it. Only the needle search
	/// constraint, a plain holder, is built here.
	/// </summary>
	internal static class DPV
	{
		public static void J(BitArray[] matrix, ref int rowIndex)
		{
			Extensions.AssertIfCounterIsGreaterThanMultiDimOrLessZero(matrix, ref rowIndex);
		}

		public static void J(BitArray[] matrix, int rowIndex, ref int columnIndex)
		{
			Extensions.AssertIfGreatorOrLessThanRowDifferentMarker(matrix, rowIndex, ref columnIndex);
		}

		public static BitArray[] WH(BitArray[] matrix, int rowCount, int columnCount)
		{
			return Extensions.GetTwoDimensionalArray(matrix, rowCount, columnCount);
		}

		public static int J(BitArray row)
		{
			return Extensions.CountMarkers(row);
		}

		public static void J(BitArray[] selectionMatrix, BitArray[] hitMatrix)
		{
			Extensions.MarkAllBlockedPatternsDuringKnittingAsUnchanged(selectionMatrix, hitMatrix);
		}

		public static NeedleDataKind? J(DrawingAttributeKind drawingAttribute)
		{
			return drawingAttribute.GetNeedleDataKind();
		}

		public static IControlDataBase J(ControlDataKind controlDataKind, int value)
		{
			return Extensions.GetControlDataFor(controlDataKind, value);
		}

		public static bool J(IControlDataBase searched, IControlDataBase found, bool onlyReferenceCheck)
		{
			return searched.HasEqualControlData(found, onlyReferenceCheck);
		}

		public static bool J(IRowData row, ControlDataKind controlDataKind)
		{
			return row.HasBlockedControlData(controlDataKind);
		}

		public static void J(IRowData row)
		{
			Extensions.ResetLiftingPattern(row);
		}

		/// <summary>
		/// The needle search constraint of a kind with its front and rear value (the rear one read
		/// where the kind has two, as the front needle actions).
		/// </summary>
		public static DCV J(NeedleDataKind needleDataKind, bool inverse, int value, int valueRear)
		{
			DCV constraint = new DCV();
			constraint.Kind = needleDataKind;
			constraint.Inverse = inverse;
			constraint.Value = (ushort)value;
			constraint.ValueRear = (ushort)valueRear;
			return constraint;
		}
	}
}
