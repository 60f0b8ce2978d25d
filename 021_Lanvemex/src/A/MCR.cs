using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MCR.J(list, index) is list.RemoveAt(index): "Removes points that
	/// break monotone growth" (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class MCR
	{
		public static void J(List<FloatVector2d> list, int index)
		{
			list.RemoveAt(index);
		}
	}
}
