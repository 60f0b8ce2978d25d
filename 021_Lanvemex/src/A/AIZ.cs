using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AIZ.J(ref value) is value.HasValue: RasterizeShapeElement.WideningAndFillOptions tests the widening's nullable overlap width before CIZ reads its value.
	/// </summary>
	internal static class AIZ
	{
		public static bool J(ref ShapeOverlapWidthWidening? value)
		{
			return value.HasValue;
		}
	}
}
