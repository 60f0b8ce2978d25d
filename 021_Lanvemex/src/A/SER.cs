using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SER.J(geometry) is geometry.FillRule: BrushMapping.Recolor carries the fill rule over (FER), as the readable copy (TableColorBrushCreator.GetColoredGroup) does.
	/// </summary>
	internal static class SER
	{
		public static FillRule J(PathGeometry geometry)
		{
			return geometry.FillRule;
		}
	}
}
