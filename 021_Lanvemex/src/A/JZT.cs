using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JZT.J(dictionary) is dictionary.GetEnumerator(): CopyDeployment
	/// walks its sorted version folders to the last one.
	/// </summary>
	internal static class JZT
	{
		public static SortedDictionary<string, string>.Enumerator J(SortedDictionary<string, string> dictionary)
		{
			return dictionary.GetEnumerator();
		}
	}
}
