using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set the object the message refers to: the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' MXWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class SenderAccessor
	{
		public static void Set(EvidenceMessage message, WeakReference<object> value)
		{
			message.Context = value;
		}
	}
}
