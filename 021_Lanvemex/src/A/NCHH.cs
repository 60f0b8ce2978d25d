using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NCHH.J(list, row) is list.Contains(row): SearchAndReplace's inverse control
	/// data search keeps the candidate rows that !NCHH.J(rowsWithControlData, candidate), the rows
	/// that did not match.
	/// </summary>
	internal static class NCHH
	{
		public static bool J(List<IRowData> list, IRowData row)
		{
			return list.Contains(row);
		}
	}
}
