using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UQN.J(cache) is cache.SearchResult: SearchAndReplace returns the cached
	/// selection matrix when it holds one ("the combined matrix is cached"), else builds it and
	/// stores it through MQN.J.
	/// </summary>
	internal static class UQN
	{
		public static BitArray[] J(APV cache)
		{
			return cache.SearchResult;
		}
	}
}
