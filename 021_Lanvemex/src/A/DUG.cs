using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DUG.J(item, value) and DUG.WH(item, value) are
	/// item.StitchLengthBorderWidthFront = value: the shape line item's Process (A/UYD.cs) replays the
	/// StitchLengthBorderWidthFront step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with DUG.WH.
	/// </summary>
	internal static class DUG
	{
		public static void J(UYD item, ushort value)
		{
			item.StitchLengthBorderWidthFront = value;
		}

		public static void WH(UYD item, ushort value)
		{
			item.StitchLengthBorderWidthFront = value;
		}
	}
}
