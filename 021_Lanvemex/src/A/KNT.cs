using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KNT.J(source, target, overwrite) is File.Copy(source, target,
	/// overwrite): CopyDeployment copies each bundled print layout and an older version's settings
	/// file.
	/// </summary>
	internal static class KNT
	{
		public static void J(string source, string target, bool overwrite)
		{
			File.Copy(source, target, overwrite);
		}
	}
}
