using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set that the message has its own text through KXWH.J; the
	/// readable copy of the same message, Vision's KnittingElementNotFoundEvidence (A's
	/// KnittingElementNotFoundMessage), writes HasDevelopmentMessageText = true there.
	/// </summary>
	internal static class KXWH
	{
		public static void J(EvidenceMessage message, bool value)
		{
			message.HasDevelopmentMessageText = value;
		}
	}
}
