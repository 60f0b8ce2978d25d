using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HFZ.J(flags, direction) is flags.SetWideningSteppingDirection(direction) (ShapeFlagsEncoder): RasterizeShapeElement.Steppings HH sets it on the cells of the widening items it makes (YSZ is the narrowing one).
	/// </summary>
	internal static class HFZ
	{
		public static ShapeFlags J(ShapeFlags flags, ShapeSteppingDirection direction)
		{
			return flags.SetWideningSteppingDirection(direction);
		}
	}
}
