using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BBG.J(item) and BBG.WH(item) are item.IsUsedForSave. The table
	/// collection's Save writes an entry of a shape or knitting element "only if it passes the BBG
	/// check", and the table item base (Vision/FJD.cs) tells of the flag: an item with it set "will
	/// appear in the saved file".
	/// </summary>
	internal static class BBG
	{
		public static bool J(ITableItemRefBase item)
		{
			return item.IsUsedForSave;
		}

		public static bool WH(ITableItemRefBase item)
		{
			return item.IsUsedForSave;
		}
	}
}
