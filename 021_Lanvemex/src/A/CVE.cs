using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CVE.J(line) is the line's AbsolutePositionInCm, the end point in cm from which ShapeToForm walks its steppings in cm back to its start.
	/// </summary>
	internal static class CVE
	{
		public static Position<double> J(ITableItemRefShapeLine line)
		{
			return line.AbsolutePositionInCm;
		}
	}
}
