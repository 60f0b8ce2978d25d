using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WDB.J(region, value) is region.Index = value: the region data
	/// base's Process (RegionDataBase.cs) replays an undo step of that property through its setter.
	/// </summary>
	internal static class WDB
	{
		public static void J(IRegionDataBase region, int value)
		{
			region.Index = value;
		}
	}
}
