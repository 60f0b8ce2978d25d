using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ORK.J(node) is node.OverrackingAdditionalBedFront: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetOverrackingAdditionalBedFront, from the region node, else from the main node.
	/// </summary>
	internal static class ORK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.OverrackingAdditionalBedFront;
		}
	}
}
