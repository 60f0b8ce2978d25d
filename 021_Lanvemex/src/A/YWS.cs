using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: YWS.J(line) is line.LineSizeYInStitches: the second of the two
	/// stitch counters that SingleShapeBusiness.ShapeUpdate.cs checks for zero beside DWS (the width), and the value that SingleShapeBusiness.cs
	/// negates (through JWS) where it mirrors a line vertically.
	/// </summary>
	internal static class YWS
	{
		public static int J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeYInStitches;
		}
	}
}
