namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DAL.J(text, ref value) is short.TryParse(text, out value) (the
	/// obfuscator turned the out into a ref): the narrowing item's distance and the yarn measuring
	/// wheel's correction are read with it and reported where it fails.
	/// </summary>
	internal static class DAL
	{
		public static bool J(string text, ref short value)
		{
			return short.TryParse(text, out value);
		}
	}
}
