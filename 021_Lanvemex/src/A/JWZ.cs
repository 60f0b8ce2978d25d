using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JWZ.J(line) is line.LineSteppingXInStitches: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) hands it to a group master's RHZ (LineSteppingXInStitches) and multiplies it by VWZ
	/// (the stepping factor) into WHZ (LineSizeXInStitches); the rasterizer (A/RasterizeShapeElement.cs) divides it into steps.
	/// </summary>
	internal static class JWZ
	{
		public static int J(ITableItemRefShapeLine line)
		{
			return line.LineSteppingXInStitches;
		}
	}
}
