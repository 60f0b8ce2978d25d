namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: HIA.J(text, c) is text.LastIndexOf(c): the verifier cuts the runtime version "4.0.30319.42000" at its last dot to get the "4.0.30319" that GetRuntime takes.
	/// </summary>
	internal static class HIA
	{
		public static int J(string text, char value)
		{
			return text.LastIndexOf(value);
		}
	}
}
