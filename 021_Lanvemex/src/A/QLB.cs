using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QLB.J(row) is row.LanvemexClone(). The state data's redo of
	/// an added row (StateDataBase.RedoAndClosures.cs) adds the result to its rows as a RowData, a copy of the row the
	/// undo record holds.
	/// </summary>
	internal static class QLB
	{
		public static IRowData J(IRowData row)
		{
			return row.LanvemexClone();
		}
	}
}
