using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LVE.J(geometry) is geometry.Open(): the context ShapeToForm draws the marker polygon through (SVE, FVE),
	/// disposed after.
	/// </summary>
	internal static class LVE
	{
		public static StreamGeometryContext J(StreamGeometry geometry)
		{
			return geometry.Open();
		}
	}
}
