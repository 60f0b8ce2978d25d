using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WTS.J(raster, rows) is raster.YSteppingsInStitches = rows: the row
	/// counts of the raster's steps, which the raster fill of SingleShapeBusiness.KnittingRangePass.cs writes with
	/// their lengths (HTS) and densities (QTS).
	/// </summary>
	internal static class WTS
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, int[] rows)
		{
			raster.YSteppingsInStitches = rows;
		}
	}
}
