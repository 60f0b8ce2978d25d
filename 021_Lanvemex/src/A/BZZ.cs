using Lanvemex.Components.Business;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BZZ.J(element) and BZZ.WH(element) are element.ShapeElement, the shape
	/// element a rasterizer element (RasterizeShapeElement) works on: the RasterizeShapeElement pieces and RasterizeSingleShape read its z index, default line
	/// values, type and key through it (OZZ, GQX, SNZ, ZIZ).
	/// </summary>
	internal static class BZZ
	{
		public static IShapeElement J(IRasterizeShapeElement element)
		{
			return element.ShapeElement;
		}

		public static IShapeElement WH(IRasterizeShapeElement element)
		{
			return element.ShapeElement;
		}
	}
}
