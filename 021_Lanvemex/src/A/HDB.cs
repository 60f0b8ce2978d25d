using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HDB.J(region, value) is region.AssociatedEndRowId = value: the region data
	/// base's Process (RegionDataBase.cs) replays an undo step of that property through its setter.
	/// </summary>
	internal static class HDB
	{
		public static void J(IRegionDataBase region, Key32 value)
		{
			region.AssociatedEndRowId = value;
		}
	}
}
