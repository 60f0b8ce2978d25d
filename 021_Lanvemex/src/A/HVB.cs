using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HVB.J(state, index) is state.GetRowByIndex(index), whose id (WOT)
	/// a region's bounds take (the state's redo).
	/// </summary>
	internal static class HVB
	{
		public static IRowData J(IStateDataBase state, int index)
		{
			return state.GetRowByIndex(index);
		}
	}
}
