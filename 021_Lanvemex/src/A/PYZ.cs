using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PYZ.J(keys, key) is keys.IndexOf(key): the shape lines business
	/// (A/ShapeLines.LineRecords.cs) takes the index of a line among the element's keys (nextIndex = PYZ.J(keys,
	/// lineKey) + 1).
	/// </summary>
	internal static class PYZ
	{
		public static int J(List<Key16> keys, Key16 key)
		{
			return keys.IndexOf(key);
		}
	}
}
