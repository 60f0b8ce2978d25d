using Ionic.Zip;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TXT.J(zip, path, action) is zip.ExtractAll(path, action):
	/// CopyDeployment extracts each bundled archive into its folder.
	/// </summary>
	internal static class TXT
	{
		public static void J(ZipFile zip, string path, ExtractExistingFileAction action)
		{
			zip.ExtractAll(path, action);
		}
	}
}
