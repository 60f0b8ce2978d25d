using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MRK.J(node) is node.SpeedAdditionalBedFront: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetSpeedAdditionalBedFront, from the region node, else from the main node.
	/// </summary>
	internal static class MRK
	{
		public static byte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.SpeedAdditionalBedFront;
		}
	}
}
