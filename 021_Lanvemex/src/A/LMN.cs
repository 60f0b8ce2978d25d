using System.Collections;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LMN.J(cache) is cache.SearchResultNeedleData: SearchAndReplace returns the
	/// cached needle hit matrix when it holds one, else builds it and stores it through IMN.J.
	/// </summary>
	internal static class LMN
	{
		public static BitArray[] J(APV cache)
		{
			return cache.SearchResultNeedleData;
		}
	}
}
