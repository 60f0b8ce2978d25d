namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JHF.WH(range) is range.End: the end that SingleShapeBusiness.DirectionAndLineErrors.cs takes as the next
	/// gap's start (previousEnd) and that SingleShapeBusiness.KnittingRangePass.cs hands to the previous segment where
	/// it merges two (AHF.WH(previous, JHF.WH(range))).
	/// </summary>
	internal static class JHF
	{
		public static double WH(TRV range)
		{
			return range.End;
		}
	}
}
