namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NMY.J(ref value) is value.HasValue. The obfuscated Load methods
	/// test the version read from a node with it ("when it is missing a load error is reported").
	/// </summary>
	internal static class NMY
	{
		public static bool J(ref int? value)
		{
			return value.HasValue;
		}
	}
}
