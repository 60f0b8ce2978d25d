namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KRS.J(range, rowCount) is range.RowCount = rowCount, the rows that
	/// the knitting range pass (SingleShapeBusiness.KnittingRangePass.cs) counts for a segment and that SingleShapeBusiness.KnittingRangeConversion.cs gives
	/// each segment it cuts (the rows of the cut, CHS.J(range) for a whole one).
	/// </summary>
	internal static class KRS
	{
		public static void J(TRV range, int rowCount)
		{
			range.RowCount = rowCount;
		}
	}
}
