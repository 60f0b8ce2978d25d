using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JYZ.J(line) is line.IsSubItem: ShapeToForm matches a reference line only where it is no sub line and takes
	/// the sub lines of the same main index (TEZ) as the "other lines" of the matched main line.
	/// </summary>
	internal static class JYZ
	{
		public static bool J(ITableItemRefShapeLine line)
		{
			return line.IsSubItem;
		}
	}
}
