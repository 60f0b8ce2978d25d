using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AXK.J(node) is node.CorrectionAdditionalBedRear: the racking correction item's IsEqual
	/// (TableItemRefRackingCorrection) compares the two main nodes value by value, in the order the node declares them.
	/// </summary>
	internal static class AXK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedRear;
		}
	}
}
