using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AEZ.J(line) is line.StitchLengthBorderWidthRear: the number of
	/// columns RasterizeShapeElement.cs's shadow sides give the rear border key (DEZ), the right pass.
	/// </summary>
	internal static class AEZ
	{
		public static ushort J(ITableItemRefShapeLine line)
		{
			return line.StitchLengthBorderWidthRear;
		}
	}
}
