using System.Security.AccessControl;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FXT.J(security, rule) is security.AddAccessRule(rule):
	/// CopyDeployment adds two rules to a folder's or a file's security before writing it back.
	/// </summary>
	internal static class FXT
	{
		public static void J(FileSystemSecurity security, FileSystemAccessRule rule)
		{
			security.AddAccessRule(rule);
		}
	}
}
