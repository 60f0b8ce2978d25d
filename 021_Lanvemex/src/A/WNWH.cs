using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set the fault's values, as the message's context through WNWH.J; the
	/// readable copy of the same message, Vision's KnittingElementNotFoundEvidence (A's
	/// KnittingElementNotFoundMessage), writes AddContext(id) there.
	/// </summary>
	internal static class WNWH
	{
		public static void J(EvidenceMessage message, object[] values)
		{
			message.AddContext(values);
		}
	}
}
