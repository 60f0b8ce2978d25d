using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YLN.J(list) is list.Clear(): SearchAndReplace empties the list of each
	/// constraint kind, one call each, when it starts anew.
	/// </summary>
	internal static class YLN
	{
		public static void J(List<VCV> list)
		{
			list.Clear();
		}
	}
}
