using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VET.J(state) is state.Rows, the rows that RowNeedleDataCache,
	/// SearchAndReplace and the rasterizer enumerate, filter and index.
	/// </summary>
	internal static class VET
	{
		public static IEnumerable<IRowData> J(IStateDataBase state)
		{
			return state.Rows;
		}
	}
}
