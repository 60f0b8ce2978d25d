using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HQF.J(raster) is raster.YPositionInCm, the raster's start, from
	/// which SingleShapeBusiness.KnittingRangePass.cs measures its segments and the rows to the start.
	/// </summary>
	internal static class HQF
	{
		public static double J(IKnittingRangePlacementRasterDataViewModel raster)
		{
			return raster.YPositionInCm;
		}
	}
}
