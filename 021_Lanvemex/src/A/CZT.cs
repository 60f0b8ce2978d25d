using System.Diagnostics;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CZT.J(fileName, arguments) is Process.Start(fileName, arguments):
	/// CopyDeployment starts the printing service; "CZT may return null".
	/// </summary>
	internal static class CZT
	{
		public static Process J(string fileName, string arguments)
		{
			return Process.Start(fileName, arguments);
		}
	}
}
