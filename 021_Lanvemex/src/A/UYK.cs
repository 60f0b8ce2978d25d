using Lanvemex.Components.Data;
using Lanvemex.Knit.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UYK.J(node) is node.RegionKey: the racking correction item (TableItemRefRackingCorrection) keys
	/// its region nodes by it, as the auxiliary take-down item adds internalNode.RegionKey.
	/// </summary>
	internal static class UYK
	{
		public static Key16 J(TableItemRefNodeRackingCorrection node)
		{
			return node.RegionKey;
		}
	}
}
