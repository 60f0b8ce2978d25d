using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VEZ.J(line) is line.StitchLengthBorderWidthFront: the number of
	/// columns RasterizeShapeElement.cs's shadow sides give the front border key (JEZ), the left pass.
	/// </summary>
	internal static class VEZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.StitchLengthBorderWidthFront;
		}
	}
}
