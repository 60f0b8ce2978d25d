using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NSN.WH(owner) and NSN.J(owner) are owner.SearchDirection: SearchAndReplace
	/// and PPV pick the row a search starts from by it.
	/// </summary>
	internal static class NSN
	{
		public static SearchDirection WH(SearchAndReplace owner)
		{
			return owner.SearchDirection;
		}

		public static SearchDirection J(SearchAndReplace owner)
		{
			return owner.SearchDirection;
		}
	}
}
