using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XHZ.J(value, digits, mode) is Math.Round(value, digits, mode): the shape
	/// lines business (A/ShapeLines.LineRecords.cs) rounds a line's cm with a digit count and a MidpointRounding.
	/// </summary>
	internal static class XHZ
	{
		public static double J(double value, int digits, MidpointRounding mode)
		{
			return Math.Round(value, digits, mode);
		}
	}
}
