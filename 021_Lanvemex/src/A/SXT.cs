using System.Security.AccessControl;
using System.Security.Principal;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SXT.J(identity, rights, type) is the FileSystemAccessRule
	/// constructor without inheritance: the file rules CopyDeployment adds (FXT).
	/// </summary>
	internal static class SXT
	{
		public static FileSystemAccessRule J(IdentityReference identity, FileSystemRights rights, AccessControlType type)
		{
			return new FileSystemAccessRule(identity, rights, type);
		}
	}
}
