using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WJT.J(path, text) is File.WriteAllText(path, text): the stamp
	/// CopyDeployment writes after an archive's extraction (read back by VXT).
	/// </summary>
	internal static class WJT
	{
		public static void J(string path, string text)
		{
			File.WriteAllText(path, text);
		}
	}
}
