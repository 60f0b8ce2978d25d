using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UPE.J(positions) is positions.GetEnumerator(): ShapeToForm adds one entry for each of a line's positions
	/// (GPE Current).
	/// </summary>
	internal static class UPE
	{
		public static IEnumerator<Position<int>> J(IEnumerable<Position<int>> positions)
		{
			return positions.GetEnumerator();
		}
	}
}
