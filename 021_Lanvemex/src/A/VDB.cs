using System;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VDB.J(region, value) is region.Id = value: the region data
	/// base's Process (RegionDataBase.cs) replays an undo step of that property through its setter.
	/// </summary>
	internal static class VDB
	{
		public static void J(IRegionDataBase region, Guid value)
		{
			region.Id = value;
		}
	}
}
