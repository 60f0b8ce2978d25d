using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FER.J(geometry, rule) sets geometry.FillRule: BrushMapping.Recolor, as the readable copy (TableColorBrushCreator.GetColoredGroup) does.
	/// </summary>
	internal static class FER
	{
		public static void J(PathGeometry geometry, FillRule rule)
		{
			geometry.FillRule = rule;
		}
	}
}
