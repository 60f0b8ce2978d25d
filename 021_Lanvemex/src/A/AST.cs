using Lanvemex.Components.Data;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AST.J(keys, key) is keys.Add(key): SingleShapeBusiness.cs adds the element's key
	/// to the caller's set ("The element's key is added to the caller's set ... HashSet ignores a
	/// duplicate").
	/// </summary>
	internal static class AST
	{
		public static bool J(HashSet<Key16> keys, Key16 key)
		{
			return keys.Add(key);
		}
	}
}
