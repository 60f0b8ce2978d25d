using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WPB.J(region) is region.SourceState, the state a region data is
	/// linked to: the simple region data (SimpleRegionData.cs) makes its clone on it ("the clone is made on the linked
	/// state"), and the knitting element region data (KnittingElementRegionData) hands it out as its knitting element state.
	/// </summary>
	internal static class WPB
	{
		public static IStateDataBase J(IRegionDataBase region)
		{
			return region.SourceState;
		}
	}
}
