using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LYB.J(list) is list.Clear(): SortRegions clears the region list
	/// before it adds the regions back in row order.
	/// </summary>
	internal static class LYB
	{
		public static void J<T>(List<T> list)
		{
			list.Clear();
		}
	}
}
