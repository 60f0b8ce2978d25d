namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IMN.WH(cache, value) and IMN.J(cache, value) set
	/// cache.SearchResultNeedleData. APV.Clear resets the four cached results through WH; SearchAndReplace
	/// stores the needle hit matrix of GetNeedleHitMatrix through J and reads it back on the next
	/// call.
	/// </summary>
	internal static class IMN
	{
		public static void WH(APV cache, System.Collections.BitArray[] value)
		{
			cache.SearchResultNeedleData = value;
		}

		public static void J(APV cache, System.Collections.BitArray[] value)
		{
			cache.SearchResultNeedleData = value;
		}
	}
}
