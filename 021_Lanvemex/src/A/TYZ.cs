using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TYZ.J(line) is line.GetMainLine(), the key of the line's group master
	/// (unset where the line stands in no group): the shape lines business (A/ShapeLines.LineRecords.cs) copies a
	/// line's values to that line where its key is set, as the readable pieces test GetMainLine().Key.
	/// </summary>
	internal static class TYZ
	{
		public static Key16 J(ITableItemRefShapeLine line)
		{
			return line.GetMainLine();
		}
	}
}
