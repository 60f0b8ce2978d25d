using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NER.J(geometry, transform) sets geometry.Transform: VectorItem moves the
	/// symbol by its offsets (CEI), BrushMapping gives the recoloured path the drawing's transform.
	/// </summary>
	internal static class NER
	{
		public static void J(Geometry geometry, Transform transform)
		{
			geometry.Transform = transform;
		}
	}
}
