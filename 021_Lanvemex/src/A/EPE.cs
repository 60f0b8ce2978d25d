using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EPE.J(offsets) is offsets.ToArray(): ShapeToForm "copies the lists into arrays on the main reference line".
	/// </summary>
	internal static class EPE
	{
		public static Position<double>[] J(List<Position<double>> offsets)
		{
			return offsets.ToArray();
		}
	}
}
