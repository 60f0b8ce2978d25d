using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RUG.J(item, value) and RUG.WH(item, value) are
	/// item.LineSteppingRemainingYInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSteppingRemainingYInStitches step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with RUG.WH.
	/// </summary>
	internal static class RUG
	{
		public static void J(UYD item, int value)
		{
			item.LineSteppingRemainingYInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSteppingRemainingYInStitches = value;
		}
	}
}
