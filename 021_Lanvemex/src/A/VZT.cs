using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VZT.J(ref pair) is pair.Value (the obfuscator passes the local by
	/// ref): the folder of CopyDeployment's sorted version entries.
	/// </summary>
	internal static class VZT
	{
		public static string J(ref KeyValuePair<string, string> pair)
		{
			return pair.Value;
		}
	}
}
