using Lanvemex.Components.Data.PatternData;
using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZBM.WH(protectionRows, id) is
	/// protectionRows.WithoutCombKnittingElementOrNeedleAction = id: the second of the two fill ids of an
	/// old file that the fabric piece item's load (A/TableItemRefFabricPiece.cs) hands to its protection rows, beside EBM.WH's
	/// first one.
	/// </summary>
	internal static class ZBM
	{
		public static void WH(ProtectionRowsRef protectionRows, UnionKeyOrId id)
		{
			protectionRows.WithoutCombKnittingElementOrNeedleAction = id;
		}
	}
}
