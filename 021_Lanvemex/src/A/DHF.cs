namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DHF.WH(range) is range.Start: SingleShapeBusiness.DirectionAndLineErrors.cs measures a segment's width
	/// as JHF.WH(range) - DHF.WH(range) and fills the gap before a segment up to it; SingleShapeBusiness.KnittingRangeConversion.cs cuts
	/// segments from it.
	/// </summary>
	internal static class DHF
	{
		public static double WH(TRV range)
		{
			return range.Start;
		}
	}
}
