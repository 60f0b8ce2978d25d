using System;
using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNR.J() is Console.OpenStandardInput(): ConsoleWindow opens its
	/// input stream right after AllocConsole, whose comment says the standard streams are to be
	/// opened after the console is allocated (as NativeConsole's does).
	/// </summary>
	internal static class PNR
	{
		public static Stream J()
		{
			return Console.OpenStandardInput();
		}
	}
}
