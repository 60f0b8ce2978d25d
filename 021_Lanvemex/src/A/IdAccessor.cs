using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set the message's text (its id): the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' GXWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class IdAccessor
	{
		public static void Set(EvidenceMessage message, string value)
		{
			message.ExceptionMessageText = value;
		}
	}
}
