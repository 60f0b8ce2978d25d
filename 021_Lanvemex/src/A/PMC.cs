namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: PMC.J(a, b) is string.Concat(a, b): the verifier prefixes "v" to the runtime version and appends the failure's text to its message.
	/// </summary>
	internal static class PMC
	{
		public static string J(string first, string second)
		{
			return string.Concat(first, second);
		}
	}
}
