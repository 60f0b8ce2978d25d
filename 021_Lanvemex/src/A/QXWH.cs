using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set the identifier within that object through QXWH.J; the
	/// readable copy of the same two constructors, Vision's PlatingColorCreatedEvidence, writes
	/// TechnicalModuleId = targetId there.
	/// </summary>
	internal static class QXWH
	{
		public static void J(EvidenceMessage message, string targetId)
		{
			message.TechnicalModuleId = targetId;
		}
	}
}
