using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NSN.WH(owner) and NSN.J(owner) are owner.SearchDirection: CPV
	/// and PPV pick the row a search starts from by it.
	/// </summary>
	internal static class NSN
	{
		public static SearchDirection WH(CPV owner)
		{
			return owner.SearchDirection;
		}

		public static SearchDirection J(CPV owner)
		{
			return owner.SearchDirection;
		}
	}
}
