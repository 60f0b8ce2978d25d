using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VEG.J(item, value) and VEG.WH(item, value) are
	/// item.IsAbsolutePositionYFixedAllSizes = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsAbsolutePositionYFixedAllSizes step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with VEG.WH.
	/// </summary>
	internal static class VEG
	{
		public static void J(UYD item, bool value)
		{
			item.IsAbsolutePositionYFixedAllSizes = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsAbsolutePositionYFixedAllSizes = value;
		}
	}
}
