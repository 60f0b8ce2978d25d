namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CHS.J(range) is range.RowCount: SingleShapeBusiness.KnittingRangeConversion.cs splits a segment's rows
	/// among the segments it cuts from it, and SingleShapeBusiness.KnittingRangePass.cs sums the rows of merged
	/// segments (KRS.J(previous, CHS.J(previous) + CHS.J(range))) and of an area's raster.
	/// </summary>
	internal static class CHS
	{
		public static int J(TRV range)
		{
			return range.RowCount;
		}
	}
}
