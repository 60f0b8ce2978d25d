using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set the identifiers within that object through HNWH.J; the
	/// readable copy of the same two constructors, Vision's PlatingColorCreatedEvidence, writes
	/// TechnicalModuleIds = targetIds.ToArray() there.
	/// </summary>
	internal static class HNWH
	{
		public static void J(EvidenceMessage message, string[] targetIds)
		{
			message.TechnicalModuleIds = targetIds;
		}
	}
}
