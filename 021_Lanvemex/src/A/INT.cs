using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: INT.J() is Console.ReadKey(): CopyDeployment's HideConsole waits
	/// for a key when asked to wait, before the console is freed.
	/// </summary>
	internal static class INT
	{
		public static ConsoleKeyInfo J()
		{
			return Console.ReadKey();
		}
	}
}
