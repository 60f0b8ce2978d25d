using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QAB.J(region) is region.RegionName, the source region on which
	/// KnittingElementRegionData's colour getter switches.
	/// </summary>
	internal static class QAB
	{
		public static SourceRegion J(IKnittingElementRegionData region)
		{
			return region.RegionName;
		}
	}
}
