using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CEB.J(spans, row) is spans.ContainsKey(row): rows of a range
	/// without a recorded span are skipped (the state's redo).
	/// </summary>
	internal static class CEB
	{
		public static bool J<TValue>(Dictionary<int, TValue> spans, int row)
		{
			return spans.ContainsKey(row);
		}
	}
}
