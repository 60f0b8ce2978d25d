using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XNC.J(a, b) is Math.Max(a, b): the yarn table engine grows a column to its widest cell text ("a column can only grow here, never shrink"), and GHC's MeasureOverride keeps the tallest child height.
	/// </summary>
	internal static class XNC
	{
		public static double J(double val1, double val2)
		{
			return Math.Max(val1, val2);
		}
	}
}
