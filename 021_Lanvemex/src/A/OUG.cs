using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OUG.J(item, value) and OUG.WH(item, value) are
	/// item.IsHorizontalAlwaysToOriginForMainLine = value: the shape line item's Process (A/UYD.cs) replays
	/// the IsHorizontalAlwaysToOriginForMainLine step through it (its property enum's member at that case),
	/// and its copy UC hands the same value on to the target with OUG.WH.
	/// </summary>
	internal static class OUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsHorizontalAlwaysToOriginForMainLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsHorizontalAlwaysToOriginForMainLine = value;
		}
	}
}
