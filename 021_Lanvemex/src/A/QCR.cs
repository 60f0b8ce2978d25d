using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QCR.J(list) is list.Count: the number of points of
	/// ApproximationOfPolylineWithRepeatedLines.
	/// </summary>
	internal static class QCR
	{
		public static int J(List<FloatVector2d> list)
		{
			return list.Count;
		}
	}
}
