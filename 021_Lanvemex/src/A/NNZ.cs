using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NNZ.J(line) is line.IsImitatedNeckProcessing: RasterizeShapeElement.cs's WH() fills the
	/// cells between a line's edge column and the removed column across the neck and flags both ends
	/// (UZZ, GZZ: knit through the neck), only for lines with that flag.
	/// </summary>
	internal static class NNZ
	{
		public static bool J(ITableItemRefShapeLine line)
		{
			return line.IsImitatedNeckProcessing;
		}
	}
}
