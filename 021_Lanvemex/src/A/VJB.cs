using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VJB.J(state) is state.Columns, searched for the current needle bed
	/// centre column.
	/// </summary>
	internal static class VJB
	{
		public static IEnumerable<IColumnData> J(IStateDataBase state)
		{
			return state.Columns;
		}
	}
}
