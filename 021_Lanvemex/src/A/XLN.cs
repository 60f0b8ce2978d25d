using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XLN.J(a, b) is Tuple.Create(a, b): SearchAndReplace returns its hit counts as
	/// a pair (control data rows, needle hits) with it.
	/// </summary>
	internal static class XLN
	{
		public static Tuple<int, int> J(int item1, int item2)
		{
			return Tuple.Create(item1, item2);
		}
	}
}
