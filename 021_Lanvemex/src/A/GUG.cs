using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GUG.J(item, value) and GUG.WH(item, value) are
	/// item.IsInsertedByBindOffForSubLine = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsInsertedByBindOffForSubLine step through it (its property enum's member at that case), and its
	/// copy UC hands the same value on to the target with GUG.WH.
	/// </summary>
	internal static class GUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsInsertedByBindOffForSubLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsInsertedByBindOffForSubLine = value;
		}
	}
}
