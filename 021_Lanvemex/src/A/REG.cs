using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: REG.J(item, value) and REG.WH(item, value) are
	/// item.AbsolutePositionInternalInCm = value: the shape line item's Process (A/UYD.cs) replays the
	/// AbsolutePositionInternalInCm step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with REG.WH.
	/// </summary>
	internal static class REG
	{
		public static void J(UYD item, Position<double> value)
		{
			item.AbsolutePositionInternalInCm = value;
		}

		public static void WH(UYD item, Position<double> value)
		{
			item.AbsolutePositionInternalInCm = value;
		}
	}
}
