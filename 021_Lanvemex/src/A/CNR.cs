using System;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CNR.J() is Console.OpenStandardOutput(): ConsoleWindow's output
	/// stream, opened beside the input stream after AllocConsole, which its writers write to.
	/// </summary>
	internal static class CNR
	{
		public static Stream J()
		{
			return Console.OpenStandardOutput();
		}
	}
}
