using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OJK.J(node, value) is node.OverrackingAdditionalBedFront = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default overrackingAdditionalBedFront in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class OJK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, sbyte value)
		{
			node.OverrackingAdditionalBedFront = value;
		}
	}
}
