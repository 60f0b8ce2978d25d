using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MSZ.J(flags) is flags.GetNarrowingLook() (ShapeFlagsEncoder): RasterizeShapeElement.Steppings CH hands it to QSZ, the narrowing item's ShapeNarrowingLook.
	/// </summary>
	internal static class MSZ
	{
		public static ShapeNarrowingLook J(ShapeFlags flags)
		{
			return flags.GetNarrowingLook();
		}
	}
}
