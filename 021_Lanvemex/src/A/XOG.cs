using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XOG.J(item, value) and XOG.WH(item, value) are
	/// item.LineSizeYInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSizeYInStitches step through it (its property enum's member at that case), and its copy UC hands
	/// the same value on to the target with XOG.WH.
	/// </summary>
	internal static class XOG
	{
		public static void J(UYD item, int value)
		{
			item.LineSizeYInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSizeYInStitches = value;
		}
	}
}
