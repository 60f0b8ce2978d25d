using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YXT.J(path, pattern) is Directory.GetFiles(path, pattern): the
	/// bundled archives and print layouts CopyDeployment finds in the program's folder.
	/// </summary>
	internal static class YXT
	{
		public static string[] J(string path, string pattern)
		{
			return Directory.GetFiles(path, pattern);
		}
	}
}
