using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WQF.J(placement) is
	/// placement.KnittingRangePlacementRasterDataViewModel: the raster data that the knitting range
	/// pass of SingleShapeBusiness.KnittingRangePass.cs fills for each placement (its position, rows and steps).
	/// </summary>
	internal static class WQF
	{
		public static IKnittingRangePlacementRasterDataViewModel J(IKnittingRangePlacementDataViewModel placement)
		{
			return placement.KnittingRangePlacementRasterDataViewModel;
		}
	}
}
