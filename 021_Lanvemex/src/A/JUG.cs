using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JUG.J(item, value) and JUG.WH(item, value) are item.StitchDensityKey =
	/// value: the shape line item's Process (A/UYD.cs) replays the StitchDensityKey step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// JUG.WH.
	/// </summary>
	internal static class JUG
	{
		public static void J(UYD item, Key16 value)
		{
			item.StitchDensityKey = value;
		}

		public static void WH(UYD item, Key16 value)
		{
			item.StitchDensityKey = value;
		}
	}
}
