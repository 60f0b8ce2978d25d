namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: CKR.J(text, index) is text[index], the character at the index:
	/// McJacImportExport checks one character of a line's last field against a constant (a string and an int in,
	/// a value compared with an int out).
	/// </summary>
	internal static class CKR
	{
		public static char J(string text, int index)
		{
			return text[index];
		}
	}
}
