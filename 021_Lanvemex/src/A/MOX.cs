using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MOX.J(lines, key) is lines.Contains(key): the shape lines business
	/// (A/ShapeLines.Closures.cs) keeps the lines whose group master (or pair) is among the given lines.
	/// </summary>
	internal static class MOX
	{
		public static bool J(ICollection<Key16> lines, Key16 key)
		{
			return lines.Contains(key);
		}
	}
}
