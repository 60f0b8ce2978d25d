namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: FMP.J(a, b, c) is string.Concat(a, b, c), the verifier's message "Strong name validation for the assembly '" + name + "' failed. ...".
	/// </summary>
	internal static class FMP
	{
		public static string J(string first, string second, string third)
		{
			return string.Concat(first, second, third);
		}
	}
}
