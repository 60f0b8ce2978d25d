using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NOG.J(item, value) and NOG.WH(item, value) are
	/// item.LineSizeXInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSizeXInStitches step through it (its property enum's member at that case), and its copy UC hands
	/// the same value on to the target with NOG.WH.
	/// </summary>
	internal static class NOG
	{
		public static void J(UYD item, int value)
		{
			item.LineSizeXInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSizeXInStitches = value;
		}
	}
}
