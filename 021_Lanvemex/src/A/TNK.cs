using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TNK.J(item) is item.Table, the table of the auxiliary take-down table
	/// item that owns a node (TableItemRefNodeTakeDownAuxiliary.FindDesignRegionData reaches the pattern through that table's presenter).
	/// </summary>
	internal static class TNK
	{
		public static ITableRefBase J(ITableItemRefBase item)
		{
			return item.Table;
		}
	}
}
