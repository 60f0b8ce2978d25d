using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PNY.J(text) is Console.WriteLine(text): every line of
	/// CopyDeployment's report to the console it shows.
	/// </summary>
	internal static class PNY
	{
		public static void J(string text)
		{
			Console.WriteLine(text);
		}
	}
}
