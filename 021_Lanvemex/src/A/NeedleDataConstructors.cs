/*
 * Each partial needle-data row type gets two constructors that pass their arguments unchanged to
 * the base class. One takes an existing array of values, the other a length and a fill value, and
 * both also take the value the row treats as empty. The element type differs by row: ushort for
 * the offsets, the source needle and the yarn area, NeedleActionId for the actions,
 * NeedleRangeMark for the range marks and Key32 for the source row.
 */
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	// The constructors of the partial rows, as their siblings write them: the values become the
	// row's buffer, the empty value its empty value;
	// the length form (the state's default needle data) fills the row with the value.

	internal sealed partial class NeedleDataKeOffsetXSparseArray
	{
		public NeedleDataKeOffsetXSparseArray(ushort[] values, ushort defaultValue)
			: base(values, defaultValue)
		{
		}

		/// <summary>
		/// Both constructors put value before defaultValue, and the two share one type, so swapped
		/// arguments still compile without any warning.
		/// </summary>
		public NeedleDataKeOffsetXSparseArray(int length, ushort value, ushort defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataKeOffsetYSparseArray
	{
		public NeedleDataKeOffsetYSparseArray(ushort[] values, ushort defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataKeOffsetYSparseArray(int length, ushort value, ushort defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataNeedleActionFrontSparseArray
	{
		/// <summary>
		/// The front and rear action rows take the same NeedleActionId type, so a front array
		/// passed to the rear constructor also compiles.
		/// </summary>
		public NeedleDataNeedleActionFrontSparseArray(NeedleActionId[] values, NeedleActionId defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataNeedleActionFrontSparseArray(int length, NeedleActionId value, NeedleActionId defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataNeedleActionRearSparseArray
	{
		public NeedleDataNeedleActionRearSparseArray(NeedleActionId[] values, NeedleActionId defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataNeedleActionRearSparseArray(int length, NeedleActionId value, NeedleActionId defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataRangeMarks
	{
		public NeedleDataRangeMarks(NeedleRangeMark[] values, NeedleRangeMark defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataRangeMarks(int length, NeedleRangeMark value, NeedleRangeMark defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataSourceRow
	{
		/// <summary>
		/// NeedleDataSourceRow is the only row here with Key32 entries; the other rows hold ushort,
		/// NeedleActionId or NeedleRangeMark values.
		/// </summary>
		public NeedleDataSourceRow(Key32[] values, Key32 defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataSourceRow(int length, Key32 value, Key32 defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataSourceNeedle
	{
		public NeedleDataSourceNeedle(ushort[] values, ushort defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataSourceNeedle(int length, ushort value, ushort defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}

	internal sealed partial class NeedleDataYarnArea
	{
		public NeedleDataYarnArea(ushort[] values, ushort defaultValue)
			: base(values, defaultValue)
		{
		}

		public NeedleDataYarnArea(int length, ushort value, ushort defaultValue)
			: base(length, value, defaultValue)
		{
		}
	}
}
