using System.Collections.Generic;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SRS.J(area) is area.Ranges: the knitting ranges of an area with
	/// the segment of each, whose rows and lengths the raster fill of SingleShapeBusiness.KnittingRangePass.cs sums and
	/// which SingleShapeBusiness.KnittingRangeConversion.cs cuts at the area's bounds.
	/// </summary>
	internal static class SRS
	{
		public static IDictionary<ITableItemKnittingRangeViewModel, TRV> J(SingleShapeBusiness.BNV area)
		{
			return area.Ranges;
		}
	}
}
