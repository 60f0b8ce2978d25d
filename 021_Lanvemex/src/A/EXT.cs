using System.IO;
using System.Security.AccessControl;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EXT.J(file, security) is file.SetAccessControl(security):
	/// CopyDeployment writes back the rules it added to a database file.
	/// </summary>
	internal static class EXT
	{
		public static void J(FileInfo file, FileSecurity security)
		{
			file.SetAccessControl(security);
		}
	}
}
