using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LYT.J(region) is region.SourceState, the design state that holds
	/// the region; ExpandedStateData casts it to the design state class and hands it to GBO and DYT.
	/// </summary>
	internal static class LYT
	{
		public static IDesignStateData J(IDesignRegionData region)
		{
			return region.SourceState;
		}
	}
}
