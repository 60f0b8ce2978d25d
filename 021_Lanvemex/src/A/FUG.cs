using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FUG.J(item, value) and FUG.WH(item, value) are
	/// item.LineLocationForMainLine = value: the shape line item's Process (A/UYD.cs) replays the
	/// LineLocationForMainLine step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with FUG.WH.
	/// </summary>
	internal static class FUG
	{
		public static void J(UYD item, LineLocation value)
		{
			item.LineLocationForMainLine = value;
		}

		public static void WH(UYD item, LineLocation value)
		{
			item.LineLocationForMainLine = value;
		}
	}
}
