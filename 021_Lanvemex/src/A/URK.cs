using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: URK.J(node) is node.OverrackingAdditionalBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetOverrackingAdditionalBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class URK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.OverrackingAdditionalBedRear;
		}
	}
}
