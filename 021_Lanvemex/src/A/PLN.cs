namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PLN.WH(cache, value) and PLN.J(cache, value) set
	/// cache.SearchResultCountForNeedleData. APV.Clear resets the four cached results through WH;
	/// SearchAndReplace stores the needle result count (the sum of the needle hit matrix) through J and reads
	/// it back on the next call.
	/// </summary>
	internal static class PLN
	{
		public static void WH(APV cache, int? value)
		{
			cache.SearchResultCountForNeedleData = value;
		}

		public static void J(APV cache, int? value)
		{
			cache.SearchResultCountForNeedleData = value;
		}
	}
}
