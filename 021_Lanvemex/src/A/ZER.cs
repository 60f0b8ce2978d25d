using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZER.J(geometry) is geometry.Transform: BrushMapping gives the
	/// recoloured path geometry the transform of the drawing's geometry (through NER).
	/// </summary>
	internal static class ZER
	{
		public static Transform J(Geometry geometry)
		{
			return geometry.Transform;
		}
	}
}
