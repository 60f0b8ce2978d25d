using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SAB.J(region) is region.SourceState, the knitting element state
	/// that holds the knitting element region (KnittingElementRegionData): its clone is made on it, its colour derived from
	/// it, and it is notified of a colour change.
	/// </summary>
	internal static class SAB
	{
		public static IKnittingElementStateData J(IKnittingElementRegionData region)
		{
			return region.SourceState;
		}
	}
}
