using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZPX.J(flags, width) is flags.SetWideningOverlapWidth(width): RasterizeShapeElement.WideningAndFillOptions
	/// and RasterizeShapeElement.cs put a widening's overlap width (ShapeOverlapWidthWidening) into a cell's shape
	/// flags, the one member of ShapeFlagsEncoder that takes it.
	/// </summary>
	internal static class ZPX
	{
		public static ShapeFlags J(ShapeFlags flags, ShapeOverlapWidthWidening width)
		{
			return flags.SetWideningOverlapWidth(width);
		}
	}
}
