using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ONT.J(path) is Path.GetFileName(path): "The target name is derived
	/// from the source file's name" (CopyDeployment's print layouts).
	/// </summary>
	internal static class ONT
	{
		public static string J(string path)
		{
			return Path.GetFileName(path);
		}
	}
}
