using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WDS.J(raster) is raster.IsInitializing, the raster data's one bool
	/// (GQF sets it): the raster fill of SingleShapeBusiness.KnittingRangePass.cs resets a raster so flagged to its
	/// area's start.
	/// </summary>
	internal static class WDS
	{
		public static bool J(IKnittingRangePlacementRasterDataViewModel raster)
		{
			return raster.IsInitializing;
		}
	}
}
