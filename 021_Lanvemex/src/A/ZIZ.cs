using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZIZ.J(element) is element.Key: RasterizeShapeElement.WideningAndFillOptions names the element by it in the
	/// rasterizer's debug output (boxed into a message between two texts of the string pool).
	/// </summary>
	internal static class ZIZ
	{
		public static Key16 J(IShapeElement element)
		{
			return element.Key;
		}
	}
}
