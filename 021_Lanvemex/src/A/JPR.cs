using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JPR.J(list, index, point) sets list[index]: a point replaced by
	/// its translated or clipped position (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class JPR
	{
		public static void J(List<FloatVector2d> list, int index, FloatVector2d point)
		{
			list[index] = point;
		}
	}
}
