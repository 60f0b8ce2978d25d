using System.IO;
using System.Security.AccessControl;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GXT.J(directory) is directory.GetAccessControl(): the folder
	/// security CopyDeployment adds its rules to.
	/// </summary>
	internal static class GXT
	{
		public static DirectorySecurity J(DirectoryInfo directory)
		{
			return directory.GetAccessControl();
		}
	}
}
