using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YUG.J(item, value) and YUG.WH(item, value) are
	/// item.ShapeLineMirroredKey = value: the shape line item's Process (A/UYD.cs) replays the
	/// ShapeLineMirroredKey step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with YUG.WH.
	/// </summary>
	internal static class YUG
	{
		public static void J(UYD item, Key16 value)
		{
			item.ShapeLineMirroredKey = value;
		}

		public static void WH(UYD item, Key16 value)
		{
			item.ShapeLineMirroredKey = value;
		}
	}
}
