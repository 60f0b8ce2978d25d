namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: NFC.J(ref number) is number.ToString(): NumberFormatConverter shows a whole double without decimals.
	/// </summary>
	internal static class NFC
	{
		public static string J(ref int value)
		{
			return value.ToString();
		}
	}
}
