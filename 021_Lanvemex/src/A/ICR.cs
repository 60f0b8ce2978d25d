using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ICR.J(list) is list.ToArray(): the prepared points become the
	/// polyline (ApproximationOfPolylineWithRepeatedLines).
	/// </summary>
	internal static class ICR
	{
		public static FloatVector2d[] J(List<FloatVector2d> list)
		{
			return list.ToArray();
		}
	}
}
