using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QOG.J(item, value) and QOG.WH(item, value) are
	/// item.BindOffKnittingElement = value: the shape line item's Process (A/UYD.cs) replays the
	/// BindOffKnittingElement step through it (its property enum's member at that case), and its copy UC
	/// hands the same value on to the target with QOG.WH.
	/// </summary>
	internal static class QOG
	{
		public static void J(UYD item, UnionKeyOrId? value)
		{
			((ITableItemRefShapeLine)item).BindOffKnittingElement = value;
		}

		public static void WH(UYD item, UnionKeyOrId? value)
		{
			((ITableItemRefShapeLine)item).BindOffKnittingElement = value;
		}
	}
}
