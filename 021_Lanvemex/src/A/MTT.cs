using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MTT.J() is a new List<Key16>: ShapeToForm's keys of a reference line (a list its callers fill).
	/// </summary>
	internal static class MTT
	{
		public static List<Key16> J()
		{
			return new List<Key16>();
		}
	}
}
