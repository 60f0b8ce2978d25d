using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LTT.J(keys, added) is keys.AddRange(added): the template 77
	/// appends its new keys to the entry's key list.
	/// </summary>
	internal static class LTT
	{
		public static void J(List<Key16> keys, Key16[] added)
		{
			keys.AddRange(added);
		}
	}
}
