using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ERK.J(node) is node.DirectionAdditionalBedRear: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetDirectionAdditionalBedRear, from the region node, else from the main node.
	/// </summary>
	internal static class ERK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionAdditionalBedRear;
		}
	}
}
