using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KUG.J(item, value) and KUG.WH(item, value) are
	/// item.IsLineFunctionDefinedByUser = value: the shape line item's Process (A/UYD.cs) replays the
	/// IsLineFunctionDefinedByUser step through it (its property enum's member at that case), and its copy
	/// UC hands the same value on to the target with KUG.WH.
	/// </summary>
	internal static class KUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsLineFunctionDefinedByUser = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsLineFunctionDefinedByUser = value;
		}
	}
}
