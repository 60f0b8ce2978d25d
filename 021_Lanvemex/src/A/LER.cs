using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: LER.J(geometry, figures) sets geometry.Figures: BrushMapping.Recolor, as the readable copy (TableColorBrushCreator.GetColoredGroup) does.
	/// </summary>
	internal static class LER
	{
		public static void J(PathGeometry geometry, PathFigureCollection figures)
		{
			geometry.Figures = figures;
		}
	}
}
