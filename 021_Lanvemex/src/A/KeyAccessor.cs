using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set the identifier within that object: the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' QXWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class KeyAccessor
	{
		public static void Set(EvidenceMessage message, string value)
		{
			message.TechnicalModuleId = value;
		}
	}
}
