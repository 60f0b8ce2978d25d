using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AZT.J(ref enumerator) is enumerator.MoveNext() (the obfuscator
	/// passes the struct enumerator by ref): CopyDeployment's walk over the sorted version folders.
	/// </summary>
	internal static class AZT
	{
		public static bool J(ref SortedDictionary<string, string>.Enumerator enumerator)
		{
			return enumerator.MoveNext();
		}
	}
}
