using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YPR.J(list, index, point) is list.Insert(index, point): the points
	/// taken in reverse order, each in front (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class YPR
	{
		public static void J(List<FloatVector2d> list, int index, FloatVector2d point)
		{
			list.Insert(index, point);
		}
	}
}
