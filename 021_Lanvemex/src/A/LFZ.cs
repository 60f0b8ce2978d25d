using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LFZ.J(counter, key) is counter.ContainsKey(key). RasterizeShapeElement.Steppings.cs and
	/// RasterizeShapeElement.cs start a line's edge count (SFZ, Add) when it is false and increase it (FFZ, EFZ)
	/// otherwise, as RasterizeShapeElement.Steppings's comment says.
	/// </summary>
	internal static class LFZ
	{
		public static bool J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key)
		{
			return dictionary.ContainsKey(key);
		}
	}
}
