using System.Reflection;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PZT.J() is the file of the executing assembly (Assembly.Location):
	/// CopyDeployment takes its folder to find the printing service's program beside it.
	/// </summary>
	internal static class PZT
	{
		public static string J()
		{
			return Assembly.GetExecutingAssembly().Location;
		}
	}
}
