using System;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// The setter by which A's readable evidence messages (A.cs) set the identifiers within that object: the same call, at the
	/// same place of the same two constructors, as the obfuscated messages' HNWH.J, so it hands on
	/// to the same member.
	/// </summary>
	internal static class TextArgumentsAccessor
	{
		public static void Set(EvidenceMessage message, string[] value)
		{
			message.TechnicalModuleIds = value;
		}
	}
}
