using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXK.J(item, node) is item.RemoveNode(node): the racking correction
	/// item's Process (TableItemRefRackingCorrection) undoes an added node and redoes a removal, as the auxiliary take-down item
	/// calls this.RemoveNode(...) there.
	/// </summary>
	internal static class YXK
	{
		public static void J(TableItemRefRackingCorrection item, ITableItemRefNodeRackingCorrection node)
		{
			item.RemoveNode(node);
		}
	}
}
