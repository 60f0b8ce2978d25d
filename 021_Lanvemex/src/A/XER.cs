using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XER.J() is new Pen(): ShapeToForm draws its thumbnails' outlines with it, its brush set by TER and its
	/// thickness by MZR, as the readable drawings of KnitVectorCache build their pens.
	/// </summary>
	internal static class XER
	{
		public static Pen J()
		{
			return new Pen();
		}
	}
}
