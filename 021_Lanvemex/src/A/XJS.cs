namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: XJS.J(range) is range.Number: SingleShapeBusiness.KnittingRangeConversion.cs passes it on to the segments
	/// cut from a segment, as the constructor's fourth argument, where SingleShapeBusiness.DirectionAndLineErrors.cs gives a gap segment a
	/// stored number.
	/// </summary>
	internal static class XJS
	{
		public static int J(TRV range)
		{
			return range.Number;
		}
	}
}
