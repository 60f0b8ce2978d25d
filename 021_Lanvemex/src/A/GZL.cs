using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GZL.J(region) is region.Key: the knitting machine speeds (TableItemRefRackingCorrection)
	/// key their region nodes by it and create a node for a region with it, as the auxiliary take-down table
	/// item creates its node with the region's key (DesignRegionKey there, Key in the tree's IDesignRegionData);
	/// the node matches regions with GZL.J(region).Key.
	/// </summary>
	internal static class GZL
	{
		public static Key16 J(IDesignRegionData region)
		{
			return region.Key;
		}
	}
}
