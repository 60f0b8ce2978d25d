namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: VHF.WH(range, start) is range.Start = start: SingleShapeBusiness.DirectionAndLineErrors.cs moves a
	/// segment's start back to the previous end where the gap is too small for a row, and
	/// SingleShapeBusiness.KnittingRangePass.cs starts a new segment at the position where the last one ended.
	/// </summary>
	internal static class VHF
	{
		public static void WH(TRV range, double start)
		{
			range.Start = start;
		}
	}
}
