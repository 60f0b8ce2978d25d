using Lanvemex.Components.Business;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CLN.J(owner, value) sets owner.SearchDirection: SearchAndReplace.Init and
	/// UpdateSearchDirection store the direction.
	/// </summary>
	internal static class CLN
	{
		public static void J(SearchAndReplace owner, SearchDirection value)
		{
			owner.SearchDirection = value;
		}
	}
}
