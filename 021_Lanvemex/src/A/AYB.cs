using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AYB.J(list, item) is list.IndexOf(item), a region's start row
	/// position, the sort key of SortRegions.
	/// </summary>
	internal static class AYB
	{
		public static int J<T>(List<T> list, T item)
		{
			return list.IndexOf(item);
		}
	}
}
