using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.State;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GAX.J(cycles, key) is cycles.Add(key): SearchAndReplace fills a cycles search
	/// constraint with the keys of its values (QIT.J).
	/// </summary>
	internal static class GAX
	{
		public static void J(IControlDataCyclesRw cycles, Key16 key)
		{
			cycles.Add(key);
		}
	}
}
