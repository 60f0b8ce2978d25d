using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RWX.J(offsets, offset) is offsets.Add(offset): ShapeToForm's offsets of a reference line.
	/// </summary>
	internal static class RWX
	{
		public static void J(List<Position<double>> offsets, Position<double> offset)
		{
			offsets.Add(offset);
		}
	}
}
