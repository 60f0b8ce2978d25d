using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KHT.J(region) is region.Id, the text of ExpandedStateData's sanity check design
	/// (as the pattern element state gives its element's id there).
	/// </summary>
	internal static class KHT
	{
		public static Guid J(IRegionDataBase region)
		{
			return region.Id;
		}
	}
}
