using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZZT.J(path) is Directory.GetDirectories(path): the version folders
	/// beside the user's folder that CopyDeployment looks through.
	/// </summary>
	internal static class ZZT
	{
		public static string[] J(string path)
		{
			return Directory.GetDirectories(path);
		}
	}
}
