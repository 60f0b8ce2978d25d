using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ODB.J(column, kind, item) (ODB.WH in the state's redo) is
	/// column.Set(kind, item), a column's control data written back (ColumnData, StateDataBase).
	/// </summary>
	internal static class ODB
	{
		public static void J(IColumnData column, ControlDataKind kind, IControlDataBaseRw item)
		{
			column.Set(kind, item);
		}

		public static void WH(IColumnData column, ControlDataKind kind, IControlDataBaseRw item)
		{
			column.Set(kind, item);
		}
	}
}
