using System.Collections.Generic;
using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EPX.J(flags) is flags.GetWideningOverlapWidth() (ShapeFlagsEncoder): RasterizeShapeElement.Steppings HH hands it to CSZ, the widening item's overlap width.
	/// </summary>
	internal static class EPX
	{
		public static ShapeOverlapWidthWidening J(ShapeFlags flags)
		{
			return flags.GetWideningOverlapWidth();
		}
	}
}
