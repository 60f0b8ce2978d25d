using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YSZ.J(flags, direction) is flags.SetNarrowingSteppingDirection(direction) (ShapeFlagsEncoder): RasterizeShapeElement.Steppings acte, filling the narrowing items, "add[s] the direction for the rasterizer to fill the gaps".
	/// </summary>
	internal static class YSZ
	{
		public static ShapeFlags J(ShapeFlags flags, ShapeSteppingDirection direction)
		{
			return flags.SetNarrowingSteppingDirection(direction);
		}
	}
}
