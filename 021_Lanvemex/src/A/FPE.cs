using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FPE.J(positions) is positions.ToArray(): ShapeToForm "copies the lists into arrays on the main reference
	/// line".
	/// </summary>
	internal static class FPE
	{
		public static Position<int>[] J(List<Position<int>> positions)
		{
			return positions.ToArray();
		}
	}
}
