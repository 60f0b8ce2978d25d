using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NDB.J(state, column) is state.IndexOfColumn(column), the index
	/// ColumnData.Remove lists as changed.
	/// </summary>
	internal static class NDB
	{
		public static int J(IStateDataBase state, IColumnData column)
		{
			return state.IndexOfColumn(column);
		}
	}
}
