using Lanvemex.Components.Data;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LBX.J(keyMap, key) is keyMap[key]: SingleShapeBusiness.cs reads the new key of a
	/// line reference where IBX (ContainsKey) found it ("remaps its line references through keyMap").
	/// </summary>
	internal static class LBX
	{
		public static Key16 J(Dictionary<Key16, Key16> keyMap, Key16 key)
		{
			return keyMap[key];
		}
	}
}
