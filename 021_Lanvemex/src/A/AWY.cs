using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AWY.J(path) is File.Exists(path): CopyDeployment asks it of the
	/// marker, the stamp files, the archives and the databases, and logs it as "exists".
	/// </summary>
	internal static class AWY
	{
		public static bool J(string path)
		{
			return File.Exists(path);
		}
	}
}
