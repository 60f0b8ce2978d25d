using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BYK.J(node) is node.RegionKey: AddNode of the racking correction item
	/// (TableItemRefRackingCorrection) looks the new node's region up with it.
	/// </summary>
	internal static class BYK
	{
		public static Key16 J(ITableItemRefNodeRackingCorrection node)
		{
			return node.RegionKey;
		}
	}
}
