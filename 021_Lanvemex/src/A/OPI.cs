using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: OPI.J(text) is Convert.FromBase64String(text). StrongNameValidator
	/// passes the expected public key token, which its Validate gives in base 64 (12 characters, the 8
	/// bytes of a token).
	/// </summary>
	internal static class OPI
	{
		public static byte[] J(string text)
		{
			return Convert.FromBase64String(text);
		}
	}
}
