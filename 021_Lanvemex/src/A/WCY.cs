using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WCY.J(path) is Directory.CreateDirectory(path): DirectoryLocks
	/// takes the folder it returns, CopyDeployment creates its missing target folders.
	/// </summary>
	internal static class WCY
	{
		public static DirectoryInfo J(string path)
		{
			return Directory.CreateDirectory(path);
		}
	}
}
