using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GTS.J(raster) is raster.YPositionInStitches, the raster's start
	/// row, before which SingleShapeBusiness.KnittingRangePass.cs skips the segments.
	/// </summary>
	internal static class GTS
	{
		public static int J(IKnittingRangePlacementRasterDataViewModel raster)
		{
			return raster.YPositionInStitches;
		}
	}
}
