using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KDB.J(column, kind) is column.Get(kind), the item
	/// ColumnData.CopyTo copies.
	/// </summary>
	internal static class KDB
	{
		public static IControlDataBase J(IColumnData column, ControlDataKind kind)
		{
			return column.Get(kind);
		}
	}
}
