using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WIR.J(ref point) is point.Y: ShapeToForm.cs takes a height as WIR.J(ref
	/// max) - WIR.J(ref min) beside CIR's width, and builds new Point(CIR.J(ref min), WIR.J(ref min)).
	/// </summary>
	internal static class WIR
	{
		public static double J(ref Point point)
		{
			return point.Y;
		}
	}
}
