using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FZZ.J(lines, line) is lines.Add(line) on the list QRZ makes
	/// (A/ShapeLines.LineRecords.cs: FZZ.J(matchingLines, CYZ.J(shapeLineTable, key))).
	/// </summary>
	internal static class FZZ
	{
		public static void J(ICollection<ITableItemRefShapeLine> lines, ITableItemRefShapeLine line)
		{
			lines.Add(line);
		}
	}
}
