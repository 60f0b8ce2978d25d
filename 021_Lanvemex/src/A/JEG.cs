using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JEG.J(item, value) and JEG.WH(item, value) are item.TargetPositionInCm
	/// = value: the shape line item's Process (A/UYD.cs) replays the TargetPositionInCm step through it
	/// (its property enum's member at that case), and its copy UC hands the same value on to the target
	/// with JEG.WH.
	/// </summary>
	internal static class JEG
	{
		public static void J(UYD item, Position<double> value)
		{
			item.TargetPositionInCm = value;
		}

		public static void WH(UYD item, Position<double> value)
		{
			item.TargetPositionInCm = value;
		}
	}
}
