using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NXT.J() is Console.WriteLine(): the empty line before each step's
	/// console report in CopyDeployment.
	/// </summary>
	internal static class NXT
	{
		public static void J()
		{
			Console.WriteLine();
		}
	}
}
