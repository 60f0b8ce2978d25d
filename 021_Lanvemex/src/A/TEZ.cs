using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TEZ.J(line) is line.MainIndex, the main number of a shape line: the
	/// shape rasterizer (A/RasterizeShapeElement.WideningAndFillOptions.cs) builds a key from the line's key with it as the main number (CTZ.J), and
	/// the shape lines business (A/ShapeLines.Closures.cs) matches "lines at the same position" by it.
	/// </summary>
	internal static class TEZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.MainIndex;
		}
	}
}
