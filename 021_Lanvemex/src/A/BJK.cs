using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BJK.J(node, value) is node.OverrackingAdditionalBedRear = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default overrackingAdditionalBedRear in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class BJK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, sbyte value)
		{
			node.OverrackingAdditionalBedRear = value;
		}
	}
}
