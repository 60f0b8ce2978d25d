using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MUG.J(item, value) and MUG.WH(item, value) are item.IsStartForMainLine
	/// = value: the shape line item's Process (A/UYD.cs) replays the IsStartForMainLine step through it
	/// (its property enum's member at that case), and its copy UC hands the same value on to the target
	/// with MUG.WH.
	/// </summary>
	internal static class MUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsStartForMainLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsStartForMainLine = value;
		}
	}
}
