using System.Threading;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LNT.J(milliseconds) is Thread.Sleep(milliseconds):
	/// CopyDeployment's HideConsole pauses before freeing the console.
	/// </summary>
	internal static class LNT
	{
		public static void J(int milliseconds)
		{
			Thread.Sleep(milliseconds);
		}
	}
}
