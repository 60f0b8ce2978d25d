using System;
using System.Security;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: JSA.J(message) is new SecurityException(message), thrown by the strong-name verifier when the key does not match or the signature does not verify.
	/// </summary>
	internal static class JSA
	{
		public static Exception J(string message)
		{
			return new SecurityException(message);
		}
	}
}
