using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CTS.J(raster, row) is raster.YPositionInStitches = row: the raster
	/// fill of SingleShapeBusiness.KnittingRangePass.cs gives a raster its start row (the raster data's one settable
	/// int position).
	/// </summary>
	internal static class CTS
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, int row)
		{
			raster.YPositionInStitches = row;
		}
	}
}
