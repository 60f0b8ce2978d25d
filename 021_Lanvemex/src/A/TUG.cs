using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TUG.J(item, value) and TUG.WH(item, value) are
	/// item.LineSteppingRemainingXInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSteppingRemainingXInStitches step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with TUG.WH.
	/// </summary>
	internal static class TUG
	{
		public static void J(UYD item, int value)
		{
			item.LineSteppingRemainingXInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSteppingRemainingXInStitches = value;
		}
	}
}
