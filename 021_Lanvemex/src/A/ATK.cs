using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ATK.J(node, target) is node.CopyTo(target): UC of the racking
	/// correction item (TableItemRefRackingCorrection) copies each region node to a new node of the target, as the auxiliary
	/// take-down item's UC calls subNode.Value.CopyTo(newDesignRegionData).
	/// </summary>
	internal static class ATK
	{
		public static void J(ITableItemRefNodeRackingCorrection node, ITableItemRefNodeRackingCorrection target)
		{
			node.CopyTo(target);
		}
	}
}
