using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RZT.J(dictionary, key, value) is dictionary.Add(key, value):
	/// CopyDeployment collects the folders of older versions by their version key.
	/// </summary>
	internal static class RZT
	{
		public static void J(SortedDictionary<string, string> dictionary, string key, string value)
		{
			dictionary.Add(key, value);
		}
	}
}
