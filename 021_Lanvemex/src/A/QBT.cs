using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QBT.J() is a new List<Position<double>>: ShapeToForm's offsets of a reference line.
	/// </summary>
	internal static class QBT
	{
		public static List<Position<double>> J()
		{
			return new List<Position<double>>();
		}
	}
}
