using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DVB.J(list, item) is list.Add(item): SortRegions puts each region
	/// back in row order after clearing the list.
	/// </summary>
	internal static class DVB
	{
		public static void J<T>(List<T> list, T item)
		{
			list.Add(item);
		}
	}
}
