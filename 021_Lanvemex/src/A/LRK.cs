using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LRK.J(node) is node.DirectionAdditionalBedRight: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetDirectionAdditionalBedRight, from the region node, else from the main node.
	/// </summary>
	internal static class LRK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionAdditionalBedRight;
		}
	}
}
