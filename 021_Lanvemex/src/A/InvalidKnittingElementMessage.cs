using Lanvemex.Components.Data.PatternData;
using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A knitting element that the shape rasterizer (ShapeGroup's ResolveKnittingElements) can't place
	/// in a shape's cells (not regionized, or without data for the cell's half): the line's key and the
	/// element.
	/// </summary>
	internal sealed class InvalidKnittingElementMessage : EvidenceMessage
	{
		public InvalidKnittingElementMessage(ushort lineKey, UnionKeyOrId element)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { lineKey, element };
			UserMessage = string.Format("Line {0}: the knitting element {1} can't be placed.", lineKey, element);
		}
	}
}
