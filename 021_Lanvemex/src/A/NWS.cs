using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NWS.J(ref point, x, y) is point = new Point(x, y), the constructor
	/// called on the local: SingleShapeBusiness.cs builds the fixed offset by which a copy within the same shape is
	/// moved.
	/// </summary>
	internal static class NWS
	{
		public static void J(ref Point point, double x, double y)
		{
			point = new Point(x, y);
		}
	}
}
