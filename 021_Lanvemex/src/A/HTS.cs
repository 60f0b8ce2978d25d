using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HTS.J(raster, lengths) is raster.YSteppingsInCm = lengths: the
	/// lengths of the raster's steps, which the raster fill of SingleShapeBusiness.KnittingRangePass.cs writes with
	/// their rows (WTS) and densities (QTS).
	/// </summary>
	internal static class HTS
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, double[] lengths)
		{
			raster.YSteppingsInCm = lengths;
		}
	}
}
