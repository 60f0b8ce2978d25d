using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VRZ.J(lines) is lines.Count (A/ShapeLines.LineRecords.cs: for (index = 0; index <
	/// VRZ.J(lines); ...)).
	/// </summary>
	internal static class VRZ
	{
		public static int J(ICollection<Key16> lines)
		{
			return lines.Count;
		}
	}
}
