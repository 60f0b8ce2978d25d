using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VRK.J(node) is node.CorrectionNeedleBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetCorrectionNeedleBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class VRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionNeedleBedRear;
		}
	}
}
