using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZOG.J(item, value) and ZOG.WH(item, value) are
	/// item.LineSteppingYInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSteppingYInStitches step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with ZOG.WH.
	/// </summary>
	internal static class ZOG
	{
		public static void J(UYD item, int value)
		{
			item.LineSteppingYInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSteppingYInStitches = value;
		}
	}
}
