using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OZZ.J(element) is element.ZIndex. The rasterizer pieces
	/// (RasterizeShapeElement*.cs) give it to a fill's zIndex and to an element's priority; the shape element's one
	/// int of that meaning (ZIndexFadeOut is its fade-out line's).
	/// </summary>
	internal static class OZZ
	{
		public static int J(IShapeElement element)
		{
			return element.ZIndex;
		}
	}
}
