using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ICT.J(state, index) is state.GetRowByIndex(index): SearchAndReplace walks the
	/// rows of the searched state and of a pattern element's state by index with it.
	/// </summary>
	internal static class ICT
	{
		public static IRowData J(IStateDataBase state, int index)
		{
			return state.GetRowByIndex(index);
		}
	}
}
