using System.Collections.Generic;
using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData.Shape;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HNA.J(consumption) is consumption.YarnNumbersAndValues, the yarn keys and percentages in which a yarn table page looks up each entry's key.
	/// </summary>
	internal static class HNA
	{
		public static IEnumerable<KeyValuePair<Key16, double>> J(IYarnConsumption consumption)
		{
			return consumption.YarnNumbersAndValues;
		}
	}
}
