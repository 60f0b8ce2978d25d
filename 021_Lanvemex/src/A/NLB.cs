using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NLB.J(list, item) is list.Contains(item): "row changes apply only
	/// while the row is still in rows" (the state's redo).
	/// </summary>
	internal static class NLB
	{
		public static bool J<T>(List<T> list, T item)
		{
			return list.Contains(item);
		}
	}
}
