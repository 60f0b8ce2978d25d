using System.Collections.Generic;
using Lanvemex.Components.Infrastructure;

namespace A
{
	/// <summary>
	/// Call proxy of the obfuscator: IHX.J(messages, message) is messages.Add(message): the RasterizeShapeElement pieces
	/// and RasterizeSingleShape record each evidence message in the form creation state's list (OVV.EvidenceMessages);
	/// RasterizeSingleShape.OnMessage hands on a message it is given that way.
	/// </summary>
	internal static class IHX
	{
		public static void J(List<EvidenceMessage> messages, EvidenceMessage message)
		{
			messages.Add(message);
		}
	}
}
