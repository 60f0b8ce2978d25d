using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TZI.J(text) is Geometry.Parse(text): VectorItem's ReadGeometry parses the
	/// line it reads from a symbol resource into the geometry it returns.
	/// </summary>
	internal static class TZI
	{
		public static Geometry J(string text)
		{
			return Geometry.Parse(text);
		}
	}
}
