namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LLN.WH(cache, value) and LLN.J(cache, value) set
	/// cache.SearchResultCount. APV.Clear resets the four cached results through WH; SearchAndReplace stores
	/// the hit count over the rows of the working range through J and reads it back on the next
	/// call.
	/// </summary>
	internal static class LLN
	{
		public static void WH(APV cache, int? value)
		{
			cache.SearchResultCount = value;
		}

		public static void J(APV cache, int? value)
		{
			cache.SearchResultCount = value;
		}
	}
}
