using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CXK.J(node) is node.CorrectionAdditionalBedLeft: the racking correction item's IsEqual
	/// (TableItemRefRackingCorrection) compares the two main nodes value by value, in the order the node declares them.
	/// </summary>
	internal static class CXK
	{
		public static sbyte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.CorrectionAdditionalBedLeft;
		}
	}
}
