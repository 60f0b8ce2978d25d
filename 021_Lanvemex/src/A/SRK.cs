using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SRK.J(node) is node.DirectionAdditionalBedLeft: the racking correction item (TableItemRefRackingCorrection)
	/// reads it in GetDirectionAdditionalBedLeft, from the region node, else from the main node.
	/// </summary>
	internal static class SRK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionAdditionalBedLeft;
		}
	}
}
