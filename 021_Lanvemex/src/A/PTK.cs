using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PTK.J(item, node) and PTK.WH(item, node) are item.AddNode(node): UC
	/// and Process of the racking correction item (TableItemRefRackingCorrection), as the auxiliary take-down item calls
	/// other.AddNode(...) and this.AddNode(...) there.
	/// </summary>
	internal static class PTK
	{
		public static void J(TableItemRefRackingCorrection item, ITableItemRefNodeRackingCorrection node)
		{
			item.AddNode(node);
		}

		public static void WH(TableItemRefRackingCorrection item, ITableItemRefNodeRackingCorrection node)
		{
			item.AddNode(node);
		}
	}
}
