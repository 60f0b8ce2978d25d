using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: MWX.J(line) is line.LineSizeYInCm: A's knitting range pass moves
	/// the position up by it beside the line's row count (TBF); SingleShapeBusiness.ShapeUpdate.cs adds it to the running right
	/// offset beside the line's X size (UWX) on the left.
	/// </summary>
	internal static class MWX
	{
		public static double J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeYInCm;
		}
	}
}
