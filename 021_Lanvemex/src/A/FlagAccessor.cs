using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set that the message has its own text: the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' KXWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class FlagAccessor
	{
		public static void Set(EvidenceMessage message, bool value)
		{
			message.HasDevelopmentMessageText = value;
		}
	}
}
