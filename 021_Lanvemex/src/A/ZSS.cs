namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ZSS.J(text, ref value) is ushort.TryParse(text, out value) (the
	/// obfuscator turned the out into a ref): the stroke number's Parse and Load read the number with
	/// it and report InvalidValue where it fails.
	/// </summary>
	internal static class ZSS
	{
		public static bool J(string text, ref ushort value)
		{
			return ushort.TryParse(text, out value);
		}
	}
}
