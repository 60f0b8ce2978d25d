using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LAE.J(ref point, value) is point.Y = value: ShapeToForm's thumbnail offset on the other axis (WIR reads Y).
	/// </summary>
	internal static class LAE
	{
		public static void J(ref Point point, double value)
		{
			point.Y = value;
		}
	}
}
