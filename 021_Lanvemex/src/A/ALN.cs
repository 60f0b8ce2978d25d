namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ALN.J(cache) is cache.SearchResultCountForNeedleData: SearchAndReplace
	/// returns the cached needle result count when it holds one, else sums the needle hit matrix and
	/// stores it through PLN.J.
	/// </summary>
	internal static class ALN
	{
		public static int? J(APV cache)
		{
			return cache.SearchResultCountForNeedleData;
		}
	}
}
