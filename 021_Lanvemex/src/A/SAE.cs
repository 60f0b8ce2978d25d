using System.Windows;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SAE.J(ref point, value) is point.X = value: ShapeToForm centres its thumbnail along X where the shape is
	/// narrower than high (CIR reads X).
	/// </summary>
	internal static class SAE
	{
		public static void J(ref Point point, double value)
		{
			point.X = value;
		}
	}
}
