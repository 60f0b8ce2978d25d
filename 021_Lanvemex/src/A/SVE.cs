using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SVE.J(context, start, isFilled, isClosed) is context.BeginFigure(start, isFilled, isClosed): ShapeToForm
	/// starts the marker polygon at the first marker.
	/// </summary>
	internal static class SVE
	{
		public static void J(StreamGeometryContext context, Point start, bool isFilled, bool isClosed)
		{
			context.BeginFigure(start, isFilled, isClosed);
		}
	}
}
