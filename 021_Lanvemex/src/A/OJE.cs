using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OJE.J(state, row) is state.RemoveRow(row): ShapeToForm's CH "removes trailing rows from the end of the
	/// state data".
	/// </summary>
	internal static class OJE
	{
		public static void J(IStateDataBase state, IRowData row)
		{
			state.RemoveRow(row);
		}
	}
}
