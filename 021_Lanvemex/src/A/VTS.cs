using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VTS.J(area) is area.Placement: the knitting range pass of
	/// SingleShapeBusiness.KnittingRangePass.cs keys an area by its placement's id (GIF) and fills the placement's
	/// raster data (WQF).
	/// </summary>
	internal static class VTS
	{
		public static IKnittingRangePlacementDataViewModel J(SingleShapeBusiness.BNV area)
		{
			return area.Placement;
		}
	}
}
