using System;
using System.Collections.Generic;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FMN.J(rows, match) is rows.Find(match): SearchAndReplace looks for the row of
	/// the same index among the rows a control data constraint found, and drops the row where it
	/// finds none.
	/// </summary>
	internal static class FMN
	{
		public static IRowData J(List<IRowData> rows, Predicate<IRowData> match)
		{
			return rows.Find(match);
		}
	}
}
