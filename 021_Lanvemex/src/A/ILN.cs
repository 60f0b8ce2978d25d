namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ILN.J(cache) is cache.SearchResultCount: SearchAndReplace returns the cached
	/// hit count over the working range when it holds one, else counts and stores it through LLN.J.
	/// </summary>
	internal static class ILN
	{
		public static int? J(APV cache)
		{
			return cache.SearchResultCount;
		}
	}
}
