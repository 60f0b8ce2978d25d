using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ULA.J(key) is Convert.FromBase64String(key): the expected key "fJ/3UWgu57s=" is the Base64 text of the eight bytes of a public key token, compared byte for byte with the running assembly's token (GLA).
	/// </summary>
	internal static class ULA
	{
		public static byte[] J(string text)
		{
			return Convert.FromBase64String(text);
		}
	}
}
