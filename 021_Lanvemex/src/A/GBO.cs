using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GBO.J(state) is the pattern that presents the design state
	/// (state.FindPatternData(), which the design state RegionsMainData answers with its UP); ExpandedStateData's
	/// ParentRegion setter makes it the expanded state's own presenter.
	/// </summary>
	internal static class GBO
	{
		public static IStateDataPresenter J(IDesignStateData state)
		{
			return state.FindPatternData();
		}
	}
}
