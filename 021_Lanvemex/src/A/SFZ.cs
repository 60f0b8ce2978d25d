using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SFZ.J(counter, key, value) is counter.Add(key, value).
	/// RasterizeShapeElement.Steppings.cs and RasterizeShapeElement.cs start a line's edge count with it the first time the key is seen (LFZ,
	/// ContainsKey, false), as RasterizeShapeElement.Steppings's comment says.
	/// </summary>
	internal static class SFZ
	{
		public static void J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
		{
			dictionary.Add(key, value);
		}
	}
}
