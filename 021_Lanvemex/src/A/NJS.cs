namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NJS.J(segment, value) is segment.IsValid = value: SingleShapeBusiness.KnittingRangeConversion.cs sets it
	/// on each segment it cuts from an area (the flag the readable area group of the single shape
	/// business reads as its first area's IsValid).
	/// </summary>
	internal static class NJS
	{
		public static void J(TRV range, bool value)
		{
			range.IsValid = value;
		}
	}
}
