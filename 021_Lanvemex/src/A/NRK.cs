using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NRK.J(node) is node.DirectionNeedleBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetDirectionNeedleBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class NRK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionNeedleBedRear;
		}
	}
}
