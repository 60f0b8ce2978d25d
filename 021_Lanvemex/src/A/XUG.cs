using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XUG.J(item, value) and XUG.WH(item, value) are item.RangeAttributeKey
	/// = value: the shape line item's Process (A/UYD.cs) replays the RangeAttributeKey step through it (its
	/// property enum's member at that case), and its copy UC hands the same value on to the target with
	/// XUG.WH.
	/// </summary>
	internal static class XUG
	{
		public static void J(UYD item, Key16? value)
		{
			((ITableItemRefShapeLine)item).RangeAttributeKey = value;
		}

		public static void WH(UYD item, Key16? value)
		{
			((ITableItemRefShapeLine)item).RangeAttributeKey = value;
		}
	}
}
