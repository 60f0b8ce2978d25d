using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZQT.J(keys) is keys.Count: the shape lines business (A/ShapeLines.LineRecords.cs)
	/// stops its look-ahead before the end (index < ZQT.J(keys) - 1).
	/// </summary>
	internal static class ZQT
	{
		public static int J(ICollection<Key16> keys)
		{
			return keys.Count;
		}
	}
}
