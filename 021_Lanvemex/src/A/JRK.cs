using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JRK.J(node) is node.CorrectionAdditionalBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetCorrectionAdditionalBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class JRK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedRear;
		}
	}
}
