using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RDT.J(path) is Path.GetDirectoryName(path): the folder
	/// CopyDeployment extracts the machine database into, and the program's folder ("If no folder can
	/// be derived").
	/// </summary>
	internal static class RDT
	{
		public static string J(string path)
		{
			return Path.GetDirectoryName(path);
		}
	}
}
