using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VUG.J(item, value) and VUG.WH(item, value) are
	/// item.StitchLengthBorderWidthRear = value: the shape line item's Process (A/UYD.cs) replays the
	/// StitchLengthBorderWidthRear step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with VUG.WH.
	/// </summary>
	internal static class VUG
	{
		public static void J(UYD item, ushort value)
		{
			item.StitchLengthBorderWidthRear = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.StitchLengthBorderWidthRear = value;
		}
	}
}
