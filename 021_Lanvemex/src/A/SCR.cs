using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SCR.J(a, b) is Math.Max(a, b): the target column and row are the
	/// largest X and Y of the polyline (ApproximationOfPolylineWithRepeatedLines), a thumbnail scales
	/// by its larger side (ShapeToForm).
	/// </summary>
	internal static class SCR
	{
		public static double J(double a, double b)
		{
			return Math.Max(a, b);
		}
	}
}
