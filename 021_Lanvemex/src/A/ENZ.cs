using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ENZ.J(element) is the shape element's IsIncreasing, by which
	/// RasterizeShapeElement.WideningAndFillOptions's actb chooses the outline rasterizer's step kind (FIZ), one of two.
	/// </summary>
	internal static class ENZ
	{
		public static bool J(IShapeElement element)
		{
			return element.IsIncreasing;
		}
	}
}
