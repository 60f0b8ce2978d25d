using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SOG.J(item, value) and SOG.WH(item, value) are item.LineSizeXInCm =
	/// value: the shape line item's Process (A/UYD.cs) replays the LineSizeXInCm step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// SOG.WH.
	/// </summary>
	internal static class SOG
	{
		public static void J(UYD item, double value)
		{
			item.LineSizeXInCm = value;
		}

		public static void WH(UYD item, double value)
		{
			item.LineSizeXInCm = value;
		}
	}
}
