namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MQN.WH(cache, value) and MQN.J(cache, value) set
	/// cache.SearchResult. APV.Clear resets the four cached results through WH; SearchAndReplace stores the
	/// selection matrix of GetSelectionMatrix through J and reads it back on the next call.
	/// </summary>
	internal static class MQN
	{
		public static void WH(APV cache, System.Collections.BitArray[] value)
		{
			cache.SearchResult = value;
		}

		public static void J(APV cache, System.Collections.BitArray[] value)
		{
			cache.SearchResult = value;
		}
	}
}
