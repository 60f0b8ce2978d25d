using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XZZ.J(line, key) sets line.StitchDensityKey: the shape lines business
	/// (A/ShapeLines.LineRecords.cs) gives a line the key YVZ reads from the line parameter whose stitch density it
	/// has just scaled the line's cm by (XZZ.J(line, YVZ.J(parameter))).
	/// </summary>
	internal static class XZZ
	{
		public static void J(ITableItemRefShapeLine line, Key16 value)
		{
			line.StitchDensityKey = value;
		}
	}
}
