using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OTK.J(node) is node.DirectionAdditionalBedFront: the racking correction item's IsEqual
	/// (TableItemRefRackingCorrection) compares the two main nodes value by value, in the order the node declares them.
	/// </summary>
	internal static class OTK
	{
		public static DirectionType? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.DirectionAdditionalBedFront;
		}
	}
}
