using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: RBF.J(line) is line.LineSizeXInStitches: SingleShapeBusiness.DirectionAndLineErrors.cs marks a start
	/// line (one flagged IsStartForMainLine) that has a width as faulty, as the start lines pair by
	/// their heights in stitches (TBF).
	/// </summary>
	internal static class RBF
	{
		public static int J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeXInStitches;
		}
	}
}
