using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NKT.J(list, row) is list.Add(row): SearchAndReplace gathers the rows that
	/// hold a searched control data, or the candidate rows, with it.
	/// </summary>
	internal static class NKT
	{
		public static void J(List<IRowData> list, IRowData row)
		{
			list.Add(row);
		}
	}
}
