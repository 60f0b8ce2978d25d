using Lanvemex.Components.Data;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QTS.J(raster, keys) is raster.KnittingRangeTableItemKeys = keys:
	/// the density keys of the raster's steps, which the raster fill of SingleShapeBusiness.KnittingRangePass.cs writes
	/// with their rows (WTS) and lengths (HTS).
	/// </summary>
	internal static class QTS
	{
		public static void J(IKnittingRangePlacementRasterDataViewModel raster, Key16[] keys)
		{
			raster.KnittingRangeTableItemKeys = keys;
		}
	}
}
