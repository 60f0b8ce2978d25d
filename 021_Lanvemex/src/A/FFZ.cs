using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FFZ.J(counter, key) is counter[key]. The rasterizer pieces
	/// (RasterizeShapeElement*.cs) read a line's edge count from their per-key counter with it, after LFZ
	/// (ContainsKey) found the key, and write it back increased through EFZ.
	/// </summary>
	internal static class FFZ
	{
		public static TValue J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary[key];
		}
	}
}
