namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: AHF.WH(range, end) is range.End = end: CFV.5.cs stretches the last
	/// segment to the line's end, Lanvemex.Vision006747.cs closes a segment at a position and merges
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
