using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FPX.J(flags, JSZ.J(item)) is flags.SetNarrowingLook(look) (ShapeFlagsEncoder): RasterizeShapeElement.Steppings acte puts the narrowing item's look into a cell's shape flags.
	/// </summary>
	internal static class FPX
	{
		public static ShapeFlags J(ShapeFlags flags, ShapeNarrowingLook look)
		{
			return flags.SetNarrowingLook(look);
		}
	}
}
