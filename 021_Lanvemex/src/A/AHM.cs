using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHM.WH(state) is state.NrOfNeedles, the width from which the right
	/// part of a range is counted (the state's redo).
	/// </summary>
	internal static class AHM
	{
		public static int WH(IStateDataBase state)
		{
			return state.NrOfNeedles;
		}
	}
}
