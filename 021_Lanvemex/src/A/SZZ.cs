using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SZZ.J(result) is result.Values, the keys in the order of their positions
	/// (A/ShapeLines.LineRecords.cs: SZZ.J(result).ToList()).
	/// </summary>
	internal static class SZZ
	{
		public static IEnumerable<Key16> J(SortedDictionary<int, Key16> keys)
		{
			return keys.Values;
		}
	}
}
