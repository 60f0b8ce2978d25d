using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RRK.J(node) is node.CorrectionAdditionalBedLeft: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetCorrectionAdditionalBedLeft, from the region node, else from the main node.
	/// </summary>
	internal static class RRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedLeft;
		}
	}
}
