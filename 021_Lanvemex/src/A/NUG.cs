using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NUG.J(item, value) and NUG.WH(item, value) are item.ShapeMainLineType
	/// = value: the shape line item's Process (A/UYD.cs) replays the ShapeMainLineType step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// NUG.WH.
	/// </summary>
	internal static class NUG
	{
		public static void J(UYD item, ShapeMainLineType value)
		{
			item.ShapeMainLineType = value;
		}

		public static void WH(UYD item, ShapeMainLineType value)
		{
			item.ShapeMainLineType = value;
		}
	}
}
