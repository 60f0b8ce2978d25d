using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CEI.J(x, y) is new TranslateTransform(x, y): VectorItem's symbol offset
	/// (offsetX, offsetY), handed to NER as the geometry's transform.
	/// </summary>
	internal static class CEI
	{
		public static TranslateTransform J(double x, double y)
		{
			return new TranslateTransform(x, y);
		}
	}
}
