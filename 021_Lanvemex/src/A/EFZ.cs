using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EFZ.J(counter, key, value) sets counter[key]. RasterizeShapeElement.Steppings.cs and
	/// RasterizeShapeElement.cs store a line's edge count increased with it, once the key is there (SFZ added it).
	/// </summary>
	internal static class EFZ
	{
		public static void J<TKey, TValue>(Dictionary<TKey, TValue> dictionary, TKey key, TValue value)
		{
			dictionary[key] = value;
		}
	}
}
