using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PEG.J(item, value) and PEG.WH(item, value) are
	/// item.IsAbsolutePositionYMovedInternal = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsAbsolutePositionYMovedInternal step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with PEG.WH.
	/// </summary>
	internal static class PEG
	{
		public static void J(UYD item, bool value)
		{
			item.IsAbsolutePositionYMovedInternal = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsAbsolutePositionYMovedInternal = value;
		}
	}
}
