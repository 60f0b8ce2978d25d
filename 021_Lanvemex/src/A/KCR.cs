using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KCR.J(list, index) reads list[index]: the points of
	/// ApproximationOfPolylineWithRepeatedLines.
	/// </summary>
	internal static class KCR
	{
		public static FloatVector2d J(List<FloatVector2d> list, int index)
		{
			return list[index];
		}
	}
}
