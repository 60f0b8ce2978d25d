using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KRK.J(node) is node.SpeedAdditionalBedDivided: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetSpeedAdditionalBedDivided, from the region node, else from the main node.
	/// </summary>
	internal static class KRK
	{
		public static byte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.SpeedAdditionalBedDivided;
		}
	}
}
