using Lanvemex.Components.Data.PatternData.Pattern;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DYT.J(state) is state.FindPatternData(), the pattern of a design
	/// state; ExpandedStateData's FindPatternData returns it and its table and machine lookups start from it.
	/// </summary>
	internal static class DYT
	{
		public static IPatternData J(IDesignStateData state)
		{
			return state.FindPatternData();
		}
	}
}
