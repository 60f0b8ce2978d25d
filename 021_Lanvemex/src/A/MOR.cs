using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MOR.J(path) is Directory.Exists(path): CopyDeployment checks each
	/// target folder, creating it (WCY) when missing.
	/// </summary>
	internal static class MOR
	{
		public static bool J(string path)
		{
			return Directory.Exists(path);
		}
	}
}
