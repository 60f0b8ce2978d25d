using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UYZ.J(table, line) is table.GetFreeSubKey(line), a free key under the
	/// line's main number: the shape lines business (A/ShapeLines.LineRecords.cs) keys a new line "after lineKey" with
	/// it and throws where it is the empty key.
	/// </summary>
	internal static class UYZ
	{
		public static Key16 J(ITableRefShapeLine table, Key16 line)
		{
			return table.GetFreeSubKey(line);
		}
	}
}
