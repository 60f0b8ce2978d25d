using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZTT.J(keys, key) is keys.Contains(key): AddShapeMarkKey ignores a key
	/// "already in the list", RemoveShapeMark acts only on "a key this line holds".
	/// </summary>
	internal static class ZTT
	{
		public static bool J(System.Collections.Generic.List<Key16> keys, Key16 key)
		{
			return keys.Contains(key);
		}
	}
}
