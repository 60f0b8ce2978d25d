using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RPE.J(line) is line.RasterizeInformation: ShapeToForm fills a reference line's keys (NPE), positions
	/// (XPE), offsets (TPE) and hook position (YPE) on it, the arrays its readers take back (ZPE).
	/// </summary>
	internal static class RPE
	{
		public static IRasterizeInformation J(ITableItemRefShapeLine line)
		{
			return line.RasterizeInformation;
		}
	}
}
