using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ANZ.J(line) is line.StitchDensityKey: "a zero density key means the line has no own density" (ShapeToForm).
	/// </summary>
	internal static class ANZ
	{
		public static Key16 J(ITableItemRefShapeLine line)
		{
			return line.StitchDensityKey;
		}
	}
}
