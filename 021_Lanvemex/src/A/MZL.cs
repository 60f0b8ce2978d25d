using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MZL.J(node, target) is node.CopyTo(target): UC of the racking
	/// correction item (TableItemRefRackingCorrection) copies its main node to the target's, as the auxiliary take-down item's UC
	/// calls this.MainNode.CopyTo(other.MainNode).
	/// </summary>
	internal static class MZL
	{
		public static void J(ITableItemRefNodeRackingCorrection node, ITableItemRefNodeRackingCorrection target)
		{
			node.CopyTo(target);
		}
	}
}
