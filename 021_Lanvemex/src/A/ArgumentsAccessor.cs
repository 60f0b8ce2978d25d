using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set the fault's values (the message's context): the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' WNWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class ArgumentsAccessor
	{
		public static void Set(EvidenceMessage message, object[] value)
		{
			message.AddContext(value);
		}
	}
}
