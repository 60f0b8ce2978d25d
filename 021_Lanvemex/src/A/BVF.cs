using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BVF.J(rows, index) is rows.Add(index): the pending change message
	/// lists a changed row (ColumnData.Remove).
	/// </summary>
	internal static class BVF
	{
		public static bool J(HashSet<int> rows, int index)
		{
			return rows.Add(index);
		}
	}
}
