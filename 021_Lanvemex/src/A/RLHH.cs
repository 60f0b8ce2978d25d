using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RLHH.J() is Environment.Version. StrongNameValidator compares its
	/// major number with a threshold and builds the runtime name "v" + the version up to its last '.'.
	/// </summary>
	internal static class RLHH
	{
		public static Version J()
		{
			return Environment.Version;
		}
	}
}
