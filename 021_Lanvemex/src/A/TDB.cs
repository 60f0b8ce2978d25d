using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TDB.J(state) (TDB.WH in the state's redo) is
	/// state.DefaultControlData: a column without its own item falls back to the state's default
	/// (ColumnData.Get), and the redo writes a default back.
	/// </summary>
	internal static class TDB
	{
		public static IDefaultControlDataOfState J(IStateDataBase state)
		{
			return state.DefaultControlData;
		}

		public static IDefaultControlDataOfState WH(IStateDataBase state)
		{
			return state.DefaultControlData;
		}
	}
}
