namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HZF.J(ref value) is value.HasValue for a short?: BMV writes each signed value of
	/// its record only where it is set (the check "takes the local by reference"), as WHN does for a ushort?.
	/// </summary>
	internal static class HZF
	{
		public static bool J(ref short? value)
		{
			return value.HasValue;
		}
	}
}
