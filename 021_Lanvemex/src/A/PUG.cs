using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PUG.J(item, value) and PUG.WH(item, value) are
	/// item.StitchLengthBorderKeyRear = value: the shape line item's Process (A/UYD.cs) replays the
	/// StitchLengthBorderKeyRear step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with PUG.WH.
	/// </summary>
	internal static class PUG
	{
		public static void J(UYD item, Key16 value)
		{
			item.StitchLengthBorderKeyRear = value;
		}

		public static void WH(UYD item, Key16 value)
		{
			item.StitchLengthBorderKeyRear = value;
		}
	}
}
