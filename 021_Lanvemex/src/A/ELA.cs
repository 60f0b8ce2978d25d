using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ELA.J() is Environment.Version, the running runtime's version: GJC.HC compares its major number (ZLA) with 4 and the strong-name verifier turns it into the "v4.0.30319" form (FHA, HIA, SCA) that ICLRMetaHost.GetRuntime takes.
	/// </summary>
	internal static class ELA
	{
		public static Version J()
		{
			return Environment.Version;
		}
	}
}
