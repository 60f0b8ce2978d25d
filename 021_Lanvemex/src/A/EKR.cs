using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: EKR.J() is Brushes.Transparent: the background ShapeToForm draws under a thumbnail from the
	/// rasterized lines (VectorItem gives it to the beds that carry no brush of their own).
	/// </summary>
	internal static class EKR
	{
		public static Brush J()
		{
			return Brushes.Transparent;
		}
	}
}
