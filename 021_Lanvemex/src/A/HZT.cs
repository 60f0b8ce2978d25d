using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZT.J(process) is process.WaitForInputIdle(): CopyDeployment's
	/// wait for the printing service it started, before logging its id.
	/// </summary>
	internal static class HZT
	{
		public static bool J(Process process)
		{
			return process.WaitForInputIdle();
		}
	}
}
