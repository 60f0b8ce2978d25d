using Lanvemex.Components.Data;
using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Data.PatternData.Shape;
using Lanvemex.Components.Data.PatternData.Tables;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VPF.J(keys, key) is keys.Remove(key): RemoveShapeMark takes the mark's
	/// key off the line's list.
	/// </summary>
	internal static class VPF
	{
		public static bool J(System.Collections.Generic.List<Key16> keys, Key16 key)
		{
			return keys.Remove(key);
		}
	}
}
