namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHF.WH(range, end) is range.End = end: SingleShapeBusiness.DirectionAndLineErrors.cs stretches the last
	/// segment to the line's end, SingleShapeBusiness.KnittingRangePass.cs closes a segment at a position and merges
	/// a segment into the previous one (AHF.WH(previous, JHF.WH(range))).
	/// </summary>
	internal static class AHF
	{
		public static void WH(TRV range, double end)
		{
			range.End = end;
		}
	}
}
