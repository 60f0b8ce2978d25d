using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YOG.J(item, value) and YOG.WH(item, value) are
	/// item.ShapeCurveTypeForMainLine = value: the shape line item's Process (A/UYD.cs) replays the
	/// ShapeCurveTypeForMainLine step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with YOG.WH.
	/// </summary>
	internal static class YOG
	{
		public static void J(UYD item, ShapeCurveType value)
		{
			item.ShapeCurveTypeForMainLine = value;
		}

		public static void WH(UYD item, ShapeCurveType value)
		{
			item.ShapeCurveTypeForMainLine = value;
		}
	}
}
