using Ionic.Zip;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JXT.J(path) is ZipFile.Read(path): CopyDeployment opens each
	/// bundled archive ("A missing archive throws here").
	/// </summary>
	internal static class JXT
	{
		public static ZipFile J(string path)
		{
			return ZipFile.Read(path);
		}
	}
}
