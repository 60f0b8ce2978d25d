using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YZT.J(dictionary) is dictionary.Count: CopyDeployment carries
	/// settings over only when an older version folder was found.
	/// </summary>
	internal static class YZT
	{
		public static int J(SortedDictionary<string, string> dictionary)
		{
			return dictionary.Count;
		}
	}
}
