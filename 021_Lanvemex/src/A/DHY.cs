namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: DHY.J(text, ref value) is double.TryParse(text, out value)
	/// (WindowExtension: "any value that fails to parse ... is replaced by a fixed default"); the
	/// out parameter stays a ref as the callers write it.
	/// </summary>
	internal static class DHY
	{
		public static bool J(string text, ref double value)
		{
			return double.TryParse(text, out value);
		}
	}
}
