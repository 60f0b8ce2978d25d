using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: the evidence messages of A set the message's text through GXWH.J; the
	/// readable copy of the same message, Vision's KnittingElementNotFoundEvidence (A's
	/// KnittingElementNotFoundMessage), writes ExceptionMessageText = EvidenceMessageText there.
	/// </summary>
	internal static class GXWH
	{
		public static void J(EvidenceMessage message, string text)
		{
			message.ExceptionMessageText = text;
		}
	}
}
