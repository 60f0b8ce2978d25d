namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: SXR.J(text) is bool.Parse(text): a hot key element's modifier attribute
	/// adds its modifier when its value "tests" true.
	/// </summary>
	internal static class SXR
	{
		public static bool J(string text)
		{
			return bool.Parse(text);
		}
	}
}
