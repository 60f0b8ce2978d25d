using System;
using Lanvemex.Components.Data.PatternData.KnittingElement;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LAB.J(regionId) is KnittingElementRegions.ResolveRegion(regionId),
	/// the source region that KnittingElementRegionData's RegionName gives for its region id.
	/// </summary>
	internal static class LAB
	{
		public static SourceRegion J(Guid regionId)
		{
			return KnittingElementRegions.ResolveRegion(regionId);
		}
	}
}
