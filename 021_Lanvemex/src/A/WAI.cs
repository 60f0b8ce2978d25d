namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: WAI.J(ref number) is number.ToString(): VectorItem names a symbol's
	/// resource "from the numeric symbol number, not from its enum name" (a ushort in, a string out).
	/// </summary>
	internal static class WAI
	{
		public static string J(ref ushort number)
		{
			return number.ToString();
		}
	}
}
