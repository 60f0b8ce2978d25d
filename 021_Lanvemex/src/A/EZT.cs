using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EZT.J() is new SortedDictionary<string, string>():
	/// CopyDeployment's older version folders, sorted by their version key.
	/// </summary>
	internal static class EZT
	{
		public static SortedDictionary<string, string> J()
		{
			return new SortedDictionary<string, string>();
		}
	}
}
