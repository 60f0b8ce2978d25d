using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EOG.J(item, value) and EOG.WH(item, value) are
	/// item.LineSteppingXInStitches = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineSteppingXInStitches step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with EOG.WH.
	/// </summary>
	internal static class EOG
	{
		public static void J(UYD item, int value)
		{
			item.LineSteppingXInStitches = value;
		}

		public static void WH(UYD item, int value)
		{
			item.LineSteppingXInStitches = value;
		}
	}
}
