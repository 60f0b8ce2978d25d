using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BIF.J(raster) is raster.YSteppingsInStitches: the placement pass
	/// of SingleShapeBusiness.KnittingRangePass.cs resets a placement whose raster holds no steps (the row counts that
	/// the raster fill writes).
	/// </summary>
	internal static class BIF
	{
		public static int[] J(IKnittingRangePlacementRasterDataViewModel raster)
		{
			return raster.YSteppingsInStitches;
		}
	}
}
