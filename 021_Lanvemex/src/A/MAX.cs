using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MAX.J(sintralPrint, key) is sintralPrint.Add(key): SearchAndReplace fills a
	/// Sintral print search constraint with the keys of its values (QIT.J).
	/// </summary>
	internal static class MAX
	{
		public static void J(IControlDataSintralPrintRw sintralPrint, Key16 key)
		{
			sintralPrint.Add(key);
		}
	}
}
