using System.Security.Principal;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LXT.J(type, domain) is the SecurityIdentifier constructor of a
	/// well-known account: the identities of CopyDeployment's access rules.
	/// </summary>
	internal static class LXT
	{
		public static SecurityIdentifier J(WellKnownSidType type, SecurityIdentifier domain)
		{
			return new SecurityIdentifier(type, domain);
		}
	}
}
