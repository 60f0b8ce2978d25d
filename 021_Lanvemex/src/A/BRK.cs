using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BRK.J(node) is node.OverrackingAdditionalBedLeft: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetOverrackingAdditionalBedLeft, from the region node, else from the main node.
	/// </summary>
	internal static class BRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.OverrackingAdditionalBedLeft;
		}
	}
}
