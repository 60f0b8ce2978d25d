using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FOG.J(item, value) and FOG.WH(item, value) are item.LineSizeYInCm =
	/// value: the shape line item's Process (A/UYD.cs) replays the LineSizeYInCm step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// FOG.WH.
	/// </summary>
	internal static class FOG
	{
		public static void J(UYD item, double value)
		{
			item.LineSizeYInCm = value;
		}

		public static void WH(UYD item, double value)
		{
			item.LineSizeYInCm = value;
		}
	}
}
