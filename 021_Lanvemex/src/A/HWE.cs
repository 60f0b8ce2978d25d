using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HWE.J(table) is table.Count: RasterizeSingleShape's constructor loads marks only where the shape mark table holds more than a number.
	/// </summary>
	internal static class HWE
	{
		public static int J(ITableRefShapeMark table)
		{
			return table.Count;
		}
	}
}
