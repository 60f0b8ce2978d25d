using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QZB.J(list, index, item) is list.Insert(index, item): the state's
	/// redo of a column or region insertion puts them back at their slots, as GZB does for rows.
	/// </summary>
	internal static class QZB
	{
		public static void J<T>(List<T> list, int index, T item)
		{
			list.Insert(index, item);
		}
	}
}
