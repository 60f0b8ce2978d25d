using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AKX.J(shape) is shape.AllShapeElements: RasterizeSingleShape.LoadElements builds the shape "from every shape element" (its constructor's summary), one rasterizer element each.
	/// </summary>
	internal static class AKX
	{
		public static IEnumerable<IShapeElement> J(ISingleShape shape)
		{
			return shape.AllShapeElements;
		}
	}
}
