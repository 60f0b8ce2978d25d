using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ADB.J(region, value) is region.AssociatedStartRowId = value: the region data
	/// base's Process (RegionDataBase.cs) replays an undo step of that property through its setter.
	/// </summary>
	internal static class ADB
	{
		public static void J(IRegionDataBase region, Key32 value)
		{
			region.AssociatedStartRowId = value;
		}
	}
}
