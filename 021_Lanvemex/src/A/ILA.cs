using System;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: ILA.J(failure) is failure.Message, appended to the verifier's own message when a check threw.
	/// </summary>
	internal static class ILA
	{
		public static string J(Exception exception)
		{
			return exception.Message;
		}
	}
}
