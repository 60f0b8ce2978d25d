using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TEG.J(item, value) and TEG.WH(item, value) are
	/// item.AbsolutePositionInCm = value: the shape line item's Process (A/UYD.cs) replays the
	/// AbsolutePositionInCm step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with TEG.WH.
	/// </summary>
	internal static class TEG
	{
		public static void J(UYD item, Position<double> value)
		{
			item.AbsolutePositionInCm = value;
		}

		public static void WH(UYD item, Position<double> value)
		{
			item.AbsolutePositionInCm = value;
		}
	}
}
