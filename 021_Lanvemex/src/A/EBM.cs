using Lanvemex.Components.Data.PatternData;
using ProtectionRowsRef = Lanvemex.Vision.Data.ProtectionRowsRef;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EBM.WH(protectionRows, id) is
	/// protectionRows.WithCombKnittingElementOrNeedleAction = id: the fabric piece item's load of an old
	/// file (A/TableItemRefFabricPiece.cs) hands the first of the two fill ids it finds to the protection rows ("the two
	/// linking/fill ids stored in old files belong to the protection rows object"), the second (ZBM.WH)
	/// being the one without comb.
	/// </summary>
	internal static class EBM
	{
		public static void WH(ProtectionRowsRef protectionRows, UnionKeyOrId id)
		{
			protectionRows.WithCombKnittingElementOrNeedleAction = id;
		}
	}
}
