using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GRK.J(node) is node.OverrackingNeedleBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetOverrackingNeedleBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class GRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.OverrackingNeedleBedRear;
		}
	}
}
