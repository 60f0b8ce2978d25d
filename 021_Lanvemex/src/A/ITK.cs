using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ITK.J(node) is node.SpeedAdditionalBedFront: the racking correction item's IsEqual
	/// (TableItemRefRackingCorrection) compares the two main nodes value by value, in the order the node declares them.
	/// </summary>
	internal static class ITK
	{
		public static byte? J(ITableItemRefNodeRackingCorrection node)
		{
			return node.SpeedAdditionalBedFront;
		}
	}
}
