using System.Windows;
using Lanvemex.Components.Data;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: GAE.J(position) is the Point of a position (its X and Y): ShapeToForm turns a line's start and end
	/// (Position<double>) into the points of its thumbnail segments.
	/// </summary>
	internal static class GAE
	{
		public static Point J(Position<double> position)
		{
			return new Point(position.X, position.Y);
		}
	}
}
