using Lanvemex.Components.Infrastructure;
using Lanvemex.Vision.Exceptions;

namespace A
{
	/// <summary>
	/// A narrowed feature whose trace, pulled back to the split of the table, would overlap outside the
	/// shape area (the narrowing trace of RasterizeShapeElement drops it): its start column and its row.
	/// </summary>
	internal sealed class WovenNarrowedFeatureSplitOverlapOutsideShapeArea : EvidenceMessage
	{
		public WovenNarrowedFeatureSplitOverlapOutsideShapeArea(int column, int row)
			: base("ShapeRasterizer", EVIDENCE_MESSAGE_CODE.NOT_OK)
		{
			Params = new object[] { column, row };
			UserMessage = string.Format("Row {1}, column {0}: the narrowed feature's split overlaps outside the shape area.", column, row);
		}
	}
}
