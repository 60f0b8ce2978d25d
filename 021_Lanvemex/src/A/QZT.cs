using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.PatternElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZT.J(state) is state.NrOfRows: SearchAndReplace loops its rows up to it
	/// and takes it as an element's height, RowNeedleDataCache sizes its per-row buffers by it.
	/// </summary>
	internal static class QZT
	{
		public static int J(IStateDataBase state)
		{
			return state.NrOfRows;
		}
	}
}
