using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WTK.J(node) is node.OverrackingAdditionalBedRight: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetOverrackingAdditionalBedRight, from the region node, else from the main node.
	/// </summary>
	internal static class WTK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.OverrackingAdditionalBedRight;
		}
	}
}
