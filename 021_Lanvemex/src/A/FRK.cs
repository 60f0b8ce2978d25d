using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FRK.J(node) is node.DirectionAdditionalBedFront: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetDirectionAdditionalBedFront, from the region node, else from the main node.
	/// </summary>
	internal static class FRK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionAdditionalBedFront;
		}
	}
}
