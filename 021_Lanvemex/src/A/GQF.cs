using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GQF.J(raster, value) is raster.IsInitializing = value, the raster
	/// data's one bool (WDS reads it), which the passes of SingleShapeBusiness.KnittingRangePass.cs set when they reset
	/// a raster.
	/// </summary>
	internal static class GQF
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, bool value)
		{
			raster.IsInitializing = value;
		}
	}
}
