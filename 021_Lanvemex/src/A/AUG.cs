using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AUG.J(item, value) and AUG.WH(item, value) are
	/// item.StitchLengthBorderKeyFront = value: the shape line item's Process (A/UYD.cs) replays the
	/// StitchLengthBorderKeyFront step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with AUG.WH.
	/// </summary>
	internal static class AUG
	{
		public static void J(UYD item, Key16 value)
		{
			item.StitchLengthBorderKeyFront = value;
		}

		public static void WH(UYD item, Key16 value)
		{
			item.StitchLengthBorderKeyFront = value;
		}
	}
}
