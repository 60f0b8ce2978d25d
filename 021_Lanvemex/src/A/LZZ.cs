using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LZZ.J(result, position, key) is result.Add(position, key) on IZZ's
	/// dictionary (A/ShapeLines.LineRecords.cs: LZZ.J(result, PYZ.J(elementKeys, key), key)).
	/// </summary>
	internal static class LZZ
	{
		public static void J(SortedDictionary<int, Key16> keys, int position, Key16 key)
		{
			keys.Add(position, key);
		}
	}
}
