using Lanvemex.Infrastructure.Graphics;
using System.Collections.Generic;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: UCR.J() is new List<FloatVector2d>(): the points
	/// ApproximationOfPolylineWithRepeatedLines prepares.
	/// </summary>
	internal static class UCR
	{
		public static List<FloatVector2d> J()
		{
			return new List<FloatVector2d>();
		}
	}
}
