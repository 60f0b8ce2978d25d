using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YDU.WH(table) is table.Presenter, the owner that
	/// TableRefCollectionBase "marks as modified" and tests for a knitting element or a shape.
	/// </summary>
	internal static class YDU
	{
		public static ITableDataPresenter WH(TableRefCollectionBase table)
		{
			return table.Presenter;
		}
	}
}
