using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NGX.J(state) is state.DefaultControlData: SearchAndReplace hands it to UMN.J
	/// (IDefaultControlDataOfState.Get) to compare the pattern-wide control data in the complete
	/// working area.
	/// </summary>
	internal static class NGX
	{
		public static IDefaultControlDataOfState J(IStateDataBase state)
		{
			return state.DefaultControlData;
		}
	}
}
