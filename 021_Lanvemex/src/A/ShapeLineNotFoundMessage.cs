using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A line that the shape rasterizer (ShapeGroup's ResolveKnittingElements) finds neither among the
	/// element's lines nor as a main line in the table: the line's key and the element's key.
	/// </summary>
	internal sealed class ShapeLineNotFoundMessage : EvidenceMessage
	{
		public ShapeLineNotFoundMessage(ushort lineKey, ushort elementKey)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, elementKey };
			UserMessage = string.Format("The line {0} of the shape element {1} is missing.", lineKey, elementKey);
		}
	}
}
