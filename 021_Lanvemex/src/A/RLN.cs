using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RLN.J(list) is list.Clear(): SearchAndReplace empties the list of each
	/// constraint kind, one call each, when it starts anew.
	/// </summary>
	internal static class RLN
	{
		public static void J(List<DCV> list)
		{
			list.Clear();
		}
	}
}
