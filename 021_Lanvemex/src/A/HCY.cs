using System.IO;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HCY.J(path, recursive) is Directory.Delete(path, recursive):
	/// DirectoryLocks.ReleaseAndDelete deletes the working folder "even when no lock was held for it".
	/// </summary>
	internal static class HCY
	{
		public static void J(string path, bool recursive)
		{
			Directory.Delete(path, recursive);
		}
	}
}
