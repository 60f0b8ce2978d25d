using System.Windows;
using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: QWX.J(line) is line.AbsolutePositionInCm, the line's one Point
	/// position in the shape: SingleShapeBusiness.cs takes the axis line's position as the mirror axis of a flip, and
	/// SingleShapeBusiness.KnittingRangePass.cs its height (Y) as the end of a knitting range segment.
	/// </summary>
	internal static class QWX
	{
		public static Point J(ITableItemShapeLineViewModel line)
		{
			return line.AbsolutePositionInCm;
		}
	}
}
