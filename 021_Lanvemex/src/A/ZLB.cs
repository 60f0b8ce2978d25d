using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZLB.J(state, region, order) is state.MoveRegion(region,
	/// order). The state data's redo of a region's changed order (StateDataBase.RedoAndClosures.cs, the record's order
	/// value) puts the region at that place of the state's region list.
	/// </summary>
	internal static class ZLB
	{
		public static void J(IStateDataBase state, IRegionDataBase region, int order)
		{
			state.MoveRegion(region, order);
		}
	}
}
