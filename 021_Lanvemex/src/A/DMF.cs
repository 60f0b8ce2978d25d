using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DMF.J(placement) is placement.Height, the knitting height that the
	/// start row query of SingleShapeBusiness.KnittingRangePass.cs adds to the raster's start for the row at the
	/// placement's top.
	/// </summary>
	internal static class DMF
	{
		public static KnittingHeight J(IKnittingRangePlacementDataViewModel placement)
		{
			return placement.Height;
		}
	}
}
