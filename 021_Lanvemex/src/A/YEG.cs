using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YEG.J(item, value) and YEG.WH(item, value) are
	/// item.LastAbsolutePositionInCm = value: the shape line item's Process (A/UYD.cs) replays the
	/// LastAbsolutePositionInCm step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with YEG.WH.
	/// </summary>
	internal static class YEG
	{
		public static void J(UYD item, Position<double> value)
		{
			item.LastAbsolutePositionInCm = value;
		}

		public static void WH(UYD item, Position<double> value)
		{
			item.LastAbsolutePositionInCm = value;
		}
	}
}
