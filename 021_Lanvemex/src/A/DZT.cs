using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DZT.J(ref enumerator) is enumerator.Current: the pair of
	/// CopyDeployment's walk over the sorted version folders.
	/// </summary>
	internal static class DZT
	{
		public static KeyValuePair<string, string> J(ref SortedDictionary<string, string>.Enumerator enumerator)
		{
			return enumerator.Current;
		}
	}
}
