using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WZT.J(process) is process.Id: CopyDeployment logs the printing
	/// service it started.
	/// </summary>
	internal static class WZT
	{
		public static int J(Process process)
		{
			return process.Id;
		}
	}
}
