using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set the object the message refers to through MXWH.J; the
	/// readable copy of the same two constructors, Vision's PlatingColorCreatedEvidence, writes
	/// Context = new WeakReference<object>(target) there.
	/// </summary>
	internal static class MXWH
	{
		public static void J(EvidenceMessage message, WeakReference<object> context)
		{
			message.Context = context;
		}
	}
}
