using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GEX.J(state) is state.Columns: SearchAndReplace takes the marked columns
	/// (YOT.J) of the searched state and their numbers (VNN.J) from it.
	/// </summary>
	internal static class GEX
	{
		public static IEnumerable<IColumnData> J(IStateDataBase state)
		{
			return state.Columns;
		}
	}
}
