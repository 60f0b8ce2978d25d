using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GYZ.J(line, location) sets line.LineLocationForMainLine, the setter of
	/// HYZ: the shape lines business (A/ShapeLines.LineRecords.cs) gives a new line the HYZ value of the line it is
	/// added after (GYZ.J(line, HYZ.J(CYZ.J(shapeLineTable, lineKey)))); the templates give their lines a
	/// location.
	/// </summary>
	internal static class GYZ
	{
		public static void J(ITableItemRefShapeLine line, LineLocation value)
		{
			line.LineLocationForMainLine = value;
		}
	}
}
