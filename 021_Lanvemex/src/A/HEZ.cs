using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HEZ.J(line) is the rasterizer line's (FVV) shape line item, LineItem: RasterizeShapeElement.WideningAndFillOptions and RasterizeShapeElement.cs take an ITableItemRefShapeLine from it, ShapeToForm reads the item's key, stitch density and offset through it.
	/// </summary>
	internal static class HEZ
	{
		public static ITableItemRefShapeLine J(FVV line)
		{
			return line.LineItem;
		}
	}
}
