using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IRK.J(node) is node.SpeedNeedleBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetSpeedNeedleBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class IRK
	{
		public static byte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.SpeedNeedleBedRear;
		}
	}
}
