namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WHN.J(ref value) is value.HasValue for a ushort?: the racking correction item (TableItemRefRackingCorrection) writes its VCI index only where set, as the
	/// auxiliary take-down item writes its index where it is not null.
	/// </summary>
	internal static class WHN
	{
		public static bool J(ref ushort? value)
		{
			return value.HasValue;
		}
	}
}
