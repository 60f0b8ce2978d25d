using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PRZ.J(lines, index) is lines[index] (A/ShapeLines.LineRecords.cs: PRZ.J(lines,
	/// VRZ.J(lines) - 1), the last line).
	/// </summary>
	internal static class PRZ
	{
		public static Key16 J(IList<Key16> lines, int index)
		{
			return lines[index];
		}
	}
}
