using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CIZ.J(ref value) is value.Value: RasterizeShapeElement.WideningAndFillOptions reads the widening's overlap width once AIZ (HasValue) has passed.
	/// </summary>
	internal static class CIZ
	{
		public static ShapeOverlapWidthWidening J(ref ShapeOverlapWidthWidening? value)
		{
			return value.Value;
		}
	}
}
