namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FQC.J(ref number, format) is number.ToString(format): NumberFormatConverter formats a fractional double with its format, then replaces a separator in the text (KVP).
	/// </summary>
	internal static class FQC
	{
		public static string J(ref double value, string format)
		{
			return value.ToString(format);
		}
	}
}
