using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OVS.J(raster, position) is raster.YPositionInCm = position: the
	/// passes of SingleShapeBusiness.KnittingRangePass.cs reset a raster to its area's or placement's start (the raster
	/// data's one settable double position).
	/// </summary>
	internal static class OVS
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, double position)
		{
			raster.YPositionInCm = position;
		}
	}
}
