using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JXK.J(changeType, node) is new EventArgs<TableItemRefNodesChangeType,
	/// ITableItemRefNodeRackingCorrection>(changeType, node): the racking correction item (TableItemRefRackingCorrection) raises its
	/// NodesCollectionChanged with it, as the auxiliary take-down item does for its nodes.
	/// </summary>
	internal static class JXK
	{
		public static System.EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeRackingCorrection> J(TableItemRefNodesChangeType changeType, ITableItemRefNodeRackingCorrection node)
		{
			return new System.EventArgs<TableItemRefNodesChangeType, ITableItemRefNodeRackingCorrection>(changeType, node);
		}
	}
}
