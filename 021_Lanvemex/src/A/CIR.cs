using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CIR.J(ref point) is point.X: ShapeToForm.cs takes a width as CIR.J(ref
	/// max) - CIR.J(ref min) beside a height from WIR, and builds new Point(CIR.J(ref min), WIR.J(ref
	/// min)); the point comes by reference as the obfuscator passes a struct's getter receiver.
	/// </summary>
	internal static class CIR
	{
		public static double J(ref Point point)
		{
			return point.X;
		}
	}
}
