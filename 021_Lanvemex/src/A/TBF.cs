using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: TBF.J(line) is line.LineSizeYInStitches: A's knitting range pass
	/// adds it to a range's row count as MWX adds the line's height in cm to the position (as the
	/// M1plus import sums LineSizeYInStitches into its stepping); SingleShapeBusiness.DirectionAndLineErrors.cs pairs bend lines of equal
	/// row counts.
	/// </summary>
	internal static class TBF
	{
		public static int J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeYInStitches;
		}
	}
}
