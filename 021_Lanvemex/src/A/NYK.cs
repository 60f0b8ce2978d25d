using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NYK.J(node, value) is node.CorrectionAdditionalBedFront = value: the racking correction item
	/// (TableItemRefRackingCorrection) gives its main node the default correctionAdditionalBedFront in its constructor and sets it from the
	/// legacy attribute of that name in LoadLegacy, in the order the node declares its values.
	/// </summary>
	internal static class NYK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, sbyte value)
		{
			node.CorrectionAdditionalBedFront = value;
		}
	}
}
