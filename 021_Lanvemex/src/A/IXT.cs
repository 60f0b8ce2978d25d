using System.IO;
using System.Security.AccessControl;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IXT.J(file) is file.GetAccessControl(): the file security
	/// CopyDeployment adds its rules to.
	/// </summary>
	internal static class IXT
	{
		public static FileSecurity J(FileInfo file)
		{
			return file.GetAccessControl();
		}
	}
}
