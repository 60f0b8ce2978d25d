using Ionic.Zip;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DXT.J(zip) is zip.Comment: the stamp CopyDeployment reads from a
	/// bundled archive, writes beside the extracted files and parses as a Guid.
	/// </summary>
	internal static class DXT
	{
		public static string J(ZipFile zip)
		{
			return zip.Comment;
		}
	}
}
