using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEB.J(row, from, to, count) is row.MoveNeedles(from, to,
	/// count). The state data's redo of a cell shift (StateDataBase.RedoAndClosures.cs) moves the needles beside the
	/// shifted block, as its load's InsertRange and its undo move them with the row's MoveNeedles
	/// (source needle, target needle, count).
	/// </summary>
	internal static class AEB
	{
		public static void J(IRowData row, int srcNeedle, int destNeedle, int count)
		{
			row.MoveNeedles(srcNeedle, destNeedle, count);
		}
	}
}
