using System.Security.AccessControl;
using System.Security.Principal;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KXT.J(identity, rights, inheritance, propagation, type) is the
	/// FileSystemAccessRule constructor with inheritance: the folder rules CopyDeployment adds (FXT).
	/// </summary>
	internal static class KXT
	{
		public static FileSystemAccessRule J(IdentityReference identity, FileSystemRights rights, InheritanceFlags inheritance, PropagationFlags propagation, AccessControlType type)
		{
			return new FileSystemAccessRule(identity, rights, inheritance, propagation, type);
		}
	}
}
