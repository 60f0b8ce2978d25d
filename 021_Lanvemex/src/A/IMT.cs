using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IMT.J(rows) is rows.Count: SearchAndReplace returns it as the number of rows
	/// matching the control data search.
	/// </summary>
	internal static class IMT
	{
		public static int J(List<IRowData> rows)
		{
			return rows.Count;
		}
	}
}
