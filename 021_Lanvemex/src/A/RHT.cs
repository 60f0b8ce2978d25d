using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RHT.J(state, key) is state.GetRowByUid(key): SearchAndReplace turns a working
	/// region's start and end row ids (THT.J, QCT.J) into rows with it and takes their indexes
	/// (YHT.J).
	/// </summary>
	internal static class RHT
	{
		public static IRowData J(IStateDataBase state, Key32 key)
		{
			return state.GetRowByUid(key);
		}
	}
}
