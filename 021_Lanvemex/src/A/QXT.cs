using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QXT.J(path) is new FileInfo(path): the database files whose
	/// security CopyDeployment sets.
	/// </summary>
	internal static class QXT
	{
		public static FileInfo J(string path)
		{
			return new FileInfo(path);
		}
	}
}
