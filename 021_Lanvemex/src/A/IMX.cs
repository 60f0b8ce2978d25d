using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IMX.J(line) is line.RangeAttributeKey: the range attribute piece of the
	/// shape rasterizer records a crossing line's segment only where the line has one (QMX) and matches it
	/// with the range attributes by its main number (OMZ, LMX).
	/// </summary>
	internal static class IMX
	{
		public static Key16? J(ITableItemRefShapeLine line)
		{
			return line.RangeAttributeKey;
		}
	}
}
