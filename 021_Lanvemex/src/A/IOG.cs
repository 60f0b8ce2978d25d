using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IOG.J(item, value) and IOG.WH(item, value) are
	/// item.LineHandKnittingXInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineHandKnittingXInStitches step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with IOG.WH.
	/// </summary>
	internal static class IOG
	{
		public static void J(UYD item, double value)
		{
			item.LineHandKnittingXInStitches = value;
		}

		public static void WH(UYD item, double value)
		{
			item.LineHandKnittingXInStitches = value;
		}
	}
}
