using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VXT.J(path) is File.ReadAllText(path): the stamp CopyDeployment
	/// wrote beside the extracted files (WJT).
	/// </summary>
	internal static class VXT
	{
		public static string J(string path)
		{
			return File.ReadAllText(path);
		}
	}
}
