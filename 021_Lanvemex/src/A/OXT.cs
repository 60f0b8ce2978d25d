using System.Security.AccessControl;
using System.Security.Principal;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OXT.J(security, identity) is security.PurgeAccessRules(identity):
	/// "For an existing folder, rules for the same two identities are processed before the new rules
	/// are added" (CopyDeployment).
	/// </summary>
	internal static class OXT
	{
		public static void J(ObjectSecurity security, IdentityReference identity)
		{
			security.PurgeAccessRules(identity);
		}
	}
}
