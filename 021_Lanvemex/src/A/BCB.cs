using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BCB.J(region) is region.LanvemexClone(): the simple and the knitting
	/// element region data (SimpleRegionData.cs, KnittingElementRegionData) implement their own interface's LanvemexClone by it, cast to that
	/// interface.
	/// </summary>
	internal static class BCB
	{
		public static IRegionDataBase J(IRegionDataBase region)
		{
			return region.LanvemexClone();
		}
	}
}
