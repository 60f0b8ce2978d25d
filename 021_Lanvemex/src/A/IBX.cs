using Lanvemex.Components.Data;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IBX.J(keyMap, key) is keyMap.ContainsKey(key): SingleShapeBusiness.cs remaps a
	/// line reference through the key map only where the map holds its key ("References with no entry
	/// in keyMap are left unchanged"), and reads it with LBX.
	/// </summary>
	internal static class IBX
	{
		public static bool J(Dictionary<Key16, Key16> keyMap, Key16 key)
		{
			return keyMap.ContainsKey(key);
		}
	}
}
