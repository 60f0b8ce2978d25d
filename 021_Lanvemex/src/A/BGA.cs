using System.Runtime.InteropServices;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BGA.J() and BGA.WH() are kernel32's AllocConsole and FreeConsole:
	/// CopyDeployment's ShowConsole opens the console it then writes to, HideConsole frees it (as
	/// ConsoleWindow does with the same two calls).
	/// </summary>
	internal static class BGA
	{
		[DllImport("kernel32.dll", EntryPoint = "AllocConsole", SetLastError = true)]
		public static extern bool J();

		[DllImport("kernel32.dll", EntryPoint = "FreeConsole", SetLastError = true)]
		public static extern bool WH();
	}
}
