using Lanvemex.Components.Data;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A fill element that the catalog holds neither as a knitting element nor as a needle action: the
	/// shape element (its position). Declared nowhere in the tree; written from its calls (EVV.3); the text
	/// is this tree's own.
	/// </summary>
	internal sealed class LMJ : EvidenceMessage
	{
		public LMJ(Position<int> element)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { element };
			UserMessage = string.Format("Shape element at {0}: the fill element is unknown.", element);
		}
	}
}
