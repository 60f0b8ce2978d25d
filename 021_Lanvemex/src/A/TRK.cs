using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TRK.J(node) is node.CorrectionAdditionalBedRight: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetCorrectionAdditionalBedRight, from the region node, else from the main node.
	/// </summary>
	internal static class TRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedRight;
		}
	}
}
