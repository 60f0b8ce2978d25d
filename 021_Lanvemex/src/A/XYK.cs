using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XYK.J(node, value) is node.CorrectionAdditionalBedLeft = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default correctionAdditionalBedLeft in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class XYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, sbyte value)
		{
			node.CorrectionAdditionalBedLeft = value;
		}
	}
}
