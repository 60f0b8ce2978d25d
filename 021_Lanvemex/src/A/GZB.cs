using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GZB.J(list, index, item) is list.Insert(index, item): the state's
	/// redo of a row insertion puts the rows back at consecutive slots ("they land at 4, 5 and 6").
	/// </summary>
	internal static class GZB
	{
		public static void J<T>(List<T> list, int index, T item)
		{
			list.Insert(index, item);
		}
	}
}
