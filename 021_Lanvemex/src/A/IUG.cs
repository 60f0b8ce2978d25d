using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IUG.J(item, value) and IUG.WH(item, value) are
	/// item.IsVerticalAlwaysToOriginForMainLine = value: the shape line item's Process (A/UYD.cs) replays
	/// the IsVerticalAlwaysToOriginForMainLine step through it (its property enum's member at that case),
	/// and its copy UC hands the same value on to the target with IUG.WH.
	/// </summary>
	internal static class IUG
	{
		public static void J(UYD item, bool value)
		{
			item.IsVerticalAlwaysToOriginForMainLine = value;
		}

		public static void WH(UYD item, bool value)
		{
			item.IsVerticalAlwaysToOriginForMainLine = value;
		}
	}
}
