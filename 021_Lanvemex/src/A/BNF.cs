namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: BNF.J(ref value) is value.Value for a short?: BMV reads a signed value after HZF
	/// (HasValue) has passed and sets it on the configuration, as FLZ does for a ushort?.
	/// </summary>
	internal static class BNF
	{
		public static short J(ref short? value)
		{
			return value.Value;
		}
	}
}
