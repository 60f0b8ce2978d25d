using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XMS.ZH(state) is state.NrOfRows and XMS.YH(state) is
	/// state.NrOfNeedles. The state data's InsertRange (StateDataBase.LoadingAndInsertion.cs) inserts missing rows after
	/// "ZH(this) - 1" and missing needles after "YH(this) - 1", the last row and the last needle,
	/// and UpdateVisualRowNumbers numbers the rows up to ZH(this) - 1.
	/// </summary>
	internal static class XMS
	{
		public static int ZH(IStateDataBase state)
		{
			return state.NrOfRows;
		}

		public static int YH(IStateDataBase state)
		{
			return state.NrOfNeedles;
		}
	}
}
