using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PJX.J(flags, DSZ.J(item)) is flags.SetNarrowingOverlapWidth(width) (ShapeFlagsEncoder): RasterizeShapeElement.Steppings acte puts the narrowing item's overlap width into a cell's shape flags.
	/// </summary>
	internal static class PJX
	{
		public static ShapeFlags J(ShapeFlags flags, ShapeOverlapWidthNarrowing overlapWidth)
		{
			return flags.SetNarrowingOverlapWidth(overlapWidth);
		}
	}
}
