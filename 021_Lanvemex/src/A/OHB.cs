using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OHB.WH(state) is state.ParentRegion, the design region of the
	/// expanded state; ExpandedStateData hands its result to LYT (a region's state), PKT (a region's configuration)
	/// and KHT (a region's id), as its ParentRegion setter hands parentRegion to LYT.
	/// </summary>
	internal static class OHB
	{
		public static IDesignRegionData WH(IExpandedStateData state)
		{
			return state.ParentRegion;
		}
	}
}
