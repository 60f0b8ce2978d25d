using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FTZ.J(line) is line.IsBare: RasterizeShapeElement.cs and RasterizeShapeElement.Steppings skip a line found by the
	/// widening or narrowing lookup where it holds, as the readable piece of the narrowing trace skips a
	/// line that "IsNotSet" (the bare table item).
	/// </summary>
	internal static class FTZ
	{
		public static bool J(ITableItemRefBase line)
		{
			return line.IsBare;
		}
	}
}
