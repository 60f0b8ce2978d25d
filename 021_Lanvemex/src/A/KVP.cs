namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: KVP.J(text, old, new) is text.Replace(old, new), applied by NumberFormatConverter to the formatted number.
	/// </summary>
	internal static class KVP
	{
		public static string J(string text, string oldValue, string newValue)
		{
			return text.Replace(oldValue, newValue);
		}
	}
}
