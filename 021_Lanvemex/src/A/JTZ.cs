using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JTZ.J(line) is line.ShapeMainLineType: RasterizeShapeElement.WideningAndFillOptions takes a start line
	/// (isStart) by it and accepts a line of kind 0 only where its table entry (its main line) has the
	/// expected kind; RasterizeShapeElement.PatternWriting tests a line found by key for one kind each; the line's one enum of that role.
	/// </summary>
	internal static class JTZ
	{
		public static ShapeMainLineType J(ITableItemRefShapeLine line)
		{
			return line.ShapeMainLineType;
		}
	}
}
