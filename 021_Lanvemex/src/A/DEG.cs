using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DEG.J(item, value) and DEG.WH(item, value) are
	/// item.IsAbsolutePositionXFixedAllSizes = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsAbsolutePositionXFixedAllSizes step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with DEG.WH.
	/// </summary>
	internal static class DEG
	{
		public static void J(UYD item, bool value)
		{
			item.IsAbsolutePositionXFixedAllSizes = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsAbsolutePositionXFixedAllSizes = value;
		}
	}
}
