using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DTE.J(owner, mode) sets owner.IgnoreMode: the temporary mode
	/// SingleShapeBusiness.cs sets for a removal and the saved one (TEE) it puts back.
	/// </summary>
	internal static class DTE
	{
		public static void J(PatternBusiness owner, Ignore mode)
		{
			owner.IgnoreMode = mode;
		}
	}
}
