using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QRK.J(node) is node.SpeedAdditionalBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetSpeedAdditionalBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class QRK
	{
		public static byte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.SpeedAdditionalBedRear;
		}
	}
}
