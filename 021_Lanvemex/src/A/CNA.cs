using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNA.J(rows) is rows.Count, a yarn table page's RowCount.
	/// </summary>
	internal static class CNA
	{
		public static int J(List<RCC> rows)
		{
			return rows.Count;
		}
	}
}
