using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.KnittingElement;

namespace A
{
	/// <summary>
	/// The knitting element host's caches of region copies (A's <c>KnittingElementHost</c> calls
	/// <c>RemoveControlDataDependentCacheData</c> on each when its element, the element's control
	/// data or state change). Every cached copy was made from the element's control data, so all
	/// are dropped and made again on the next request.
	/// </summary>
	internal static class RegionizedKnittingElementCache
	{
		public static void RemoveControlDataDependentCacheData(this Dictionary<Guid, IRegionizedKnittingElementData> cache)
		{
			lock (cache)
			{
				cache.Clear();
			}
		}
	}
}
