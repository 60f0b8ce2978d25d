using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BXA.J(ref pair) is pair.Value, the yarn's percentage of the shape's weight: printed as it is and multiplied with the weight / 100.
	/// </summary>
	internal static class BXA
	{
		public static double J(ref KeyValuePair<Key16, double> pair)
		{
			return pair.Value;
		}
	}
}
