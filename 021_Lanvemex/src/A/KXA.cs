using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXA.J(rows, row) is rows.Add(row): a yarn table page adds a row for each yarn entry and one summary row.
	/// </summary>
	internal static class KXA
	{
		public static void J(List<RCC> rows, RCC row)
		{
			rows.Add(row);
		}
	}
}
