using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UXT.J(path) is new DirectoryInfo(path): the folders whose security
	/// CopyDeployment sets.
	/// </summary>
	internal static class UXT
	{
		public static DirectoryInfo J(string path)
		{
			return new DirectoryInfo(path);
		}
	}
}
