using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YRK.J(node) is node.CorrectionAdditionalBedFront: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetCorrectionAdditionalBedFront, from the region node, else from the main node.
	/// </summary>
	internal static class YRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedFront;
		}
	}
}
