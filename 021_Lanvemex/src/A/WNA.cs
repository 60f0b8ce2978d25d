using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WNA.J(ref pair) is pair.Key, the yarn key of a consumption entry, compared with the yarn entry's key (FSC).
	/// </summary>
	internal static class WNA
	{
		public static Key16 J(ref KeyValuePair<Key16, double> pair)
		{
			return pair.Key;
		}
	}
}
