using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;
using Lanvemex.Vision.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UJZ.J(this, table, element, line) is the shape lines' GetSubLines(table,
	/// element, line), the only member of the shape lines that gives the keys of a line's lines from the table,
	/// the element and a key: the shape lines business (A/ShapeLines.LineRecords.cs) takes the lines of a group's
	/// first main line from it and keeps those of the group number.
	/// </summary>
	internal static class UJZ
	{
		public static IEnumerable<Key16> J(ShapeLines owner, ITableRefShapeLine shapeLineTable, IShapeElement shapeElement, Key16 line)
		{
			return owner.GetSubLines(shapeLineTable, shapeElement, line);
		}
	}
}
