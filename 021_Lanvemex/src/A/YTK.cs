using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YTK.J(item) and YTK.WH(item) are item.MainNode: UC and IsEqual of the
	/// racking correction item (TableItemRefRackingCorrection) compare and copy the main nodes, as the auxiliary take-down item's UC
	/// calls this.MainNode.CopyTo(other.MainNode); LoadLegacy sets its description.
	/// </summary>
	internal static class YTK
	{
		public static ITableItemRefNodeRackingCorrection J(TableItemRefRackingCorrection item)
		{
			return item.MainNode;
		}

		public static ITableItemRefNodeRackingCorrection WH(TableItemRefRackingCorrection item)
		{
			return item.MainNode;
		}
	}
}
