using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HYZ.J(line) is line.LineLocationForMainLine: the shape lines business
	/// (A/ShapeLines.Closures.cs) keeps the lines of one half by it (preserveLeft) and A/ShapeToForm.cs groups an element's lines by
	/// their main number and location to match reference lines at the same place.
	/// </summary>
	internal static class HYZ
	{
		public static LineLocation J(ITableItemRefShapeLine line)
		{
			return line.LineLocationForMainLine;
		}
	}
}
