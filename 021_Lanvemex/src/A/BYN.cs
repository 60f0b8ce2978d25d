using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BYN.J(list, position) is list.Add(position): SearchAndReplace gathers the hit
	/// positions of a pattern element or knitting element search.
	/// </summary>
	internal static class BYN
	{
		public static void J(List<Position<int>> list, Position<int> position)
		{
			list.Add(position);
		}
	}
}
