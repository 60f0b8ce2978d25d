using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GCR.J(list, point) is list.Add(point): the points taken in their
	/// order (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class GCR
	{
		public static void J(List<FloatVector2d> list, FloatVector2d point)
		{
			list.Add(point);
		}
	}
}
