using Lanvemex.Components.ViewModelFactory;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DWS.J(line) is line.LineSizeXInStitches: SingleShapeBusiness.ShapeUpdate.cs derives stitch
	/// counts only for bind-off sub lines whose two counters (DWS, YWS) are zero and whose width in cm
	/// (UWX) is above the threshold; SingleShapeBusiness.cs negates it (through VWS) where it mirrors a line
	/// horizontally.
	/// </summary>
	internal static class DWS
	{
		public static int J(ITableItemShapeLineViewModel line)
		{
			return line.LineSizeXInStitches;
		}
	}
}
