using System.Windows;
using System.Windows.Media;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JAE.J(context, pen, start, end) is context.DrawLine(pen, start, end): ShapeToForm draws each thumbnail
	/// segment, and each line as a vertical then a horizontal step, with it.
	/// </summary>
	internal static class JAE
	{
		public static void J(DrawingContext context, Pen pen, Point start, Point end)
		{
			context.DrawLine(pen, start, end);
		}
	}
}
