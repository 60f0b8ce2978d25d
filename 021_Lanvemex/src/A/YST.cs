using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YST.J(set, key) is set.Contains(key): RasterizeSingleShape.UpdateRangeAttributes asks whether an attribute's key is among the used keys.
	/// </summary>
	internal static class YST
	{
		public static bool J(HashSet<ushort> set, ushort key)
		{
			return set.Contains(key);
		}
	}
}
