using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IER.J(geometry) is a copy of geometry.Figures: BrushMapping.Recolor rebuilds the path with its figures (LER), as the readable copy (TableColorBrushCreator.GetColoredGroup) copies them.
	/// </summary>
	internal static class IER
	{
		public static PathFigureCollection J(PathGeometry geometry)
		{
			return new PathFigureCollection(geometry.Figures);
		}
	}
}
