using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SPX.J(flags) is flags.GetNarrowingOverlapWidth() (ShapeFlagsEncoder): RasterizeShapeElement.Steppings CH hands it to ISZ, the narrowing item's ShapeOverlapWidthNarrowing, and divides the step count by it.
	/// </summary>
	internal static class SPX
	{
		public static ShapeOverlapWidthNarrowing J(ShapeFlags flags)
		{
			return flags.GetNarrowingOverlapWidth();
		}
	}
}
