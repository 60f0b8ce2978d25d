using System.Collections.Generic;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DWX.J(offsets) is offsets.Count: "an empty offset list still gets one default entry" (ShapeToForm).
	/// </summary>
	internal static class DWX
	{
		public static int J(List<Position<double>> offsets)
		{
			return offsets.Count;
		}
	}
}
